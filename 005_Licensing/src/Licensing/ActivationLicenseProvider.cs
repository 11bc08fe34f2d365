/*
 * Answers component-model licence requests and provides helpers around that check. GetLicense and
 * EnsureInitialized both pass into eCGSveUhV, but only GetLicense holds LicenseLock and the
 * re-entry flag. The path builders join GetLicenseDirectory or the temp folder with the licensed
 * assembly's name and a caller suffix. One xorshift generator keeps its state in stateA to stateD,
 * and every Next method advances that same stream, so only a call to Seed makes the sequence
 * repeat. Reflection helpers read or match assembly attributes, ShowMessage chooses a display
 * route, and BuildMachineFingerprint joins MD5 byte pairs into one string.
 */
using Licensing;
namespace Licensing
{
  partial class  ActivationLicenseProvider  : System.ComponentModel.LicenseProvider
  {
    /// <summary>
    /// While emokJr4oaI is set, any call returns a ProvisionalLicense with an empty string at once
    /// and never reaches LicenseLock. Because C# locks are re-entrant on one thread, this flag is
    /// what stops a nested request from starting a second check. The flag is set before the lock
    /// and cleared inside it however eCGSveUhV ends.
    /// </summary>
    public override  System.ComponentModel.License  GetLicense(System.ComponentModel.LicenseContext  e,System.Type  o,System.Object  ad,bool  ae)
                                 {if(emokJr4oaI){return new ActivationLicenseProvider.ProvisionalLicense(this,"");}
      emokJr4oaI=true;System.ComponentModel.License  af;
      lock(LicenseLock())
        {
          try{af=eCGSveUhV(e,o,ad,ae,false,false,false,"","",null,false,false,false);}
          finally{emokJr4oaI=false;}
        }
      return af;
    }
    /// <summary>
    /// Runs the check at most once per process, on a fresh provider instance, with allowExceptions
    /// true and all other options at their defaults. isInitialized is set before the call, so a
    /// failing check is not retried. This path takes neither LicenseLock nor the re-entry flag that
    /// GetLicense uses.
    /// </summary>
    internal static  void  EnsureInitialized()
                                 {
      if(!isInitialized)
        {
          isInitialized=true;System.ComponentModel.LicenseContext  context=null;System.Type  licensedType=System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(33554489));System.Object  instance=(object)(true);bool  allowExceptions=true;bool  flagA=false;bool  flagB=false;bool  flagC=false;string  textA="";string  textB="";string   textC=null;bool   flagD=false;bool   flagE=false;bool   flagF=false;new ActivationLicenseProvider().eCGSveUhV(context,licensedType,instance,allowExceptions,flagA,flagB,flagC,textA,textB,textC,flagD,flagE,flagF);
        }
    }
    /// <summary>
    /// The format string comes from the string table. Its arguments are the licence directory for
    /// the current LicenseManager context and the licensed assembly's simple name, followed by a
    /// table suffix and e.
    /// </summary>
    internal static  string BuildStorageKey(string  e)
                                 {return string.Format(StringTable.Strings.eqv82WI1g(2386),GetLicenseDirectory(System.ComponentModel.LicenseManager.CurrentContext),System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(33554483)).Assembly.GetName().Name+StringTable.Strings.eqv82WI1g(2412)+e);
    }
    /// <summary>
    /// Builds the same kind of name as BuildStorageKey, but under Path.GetTempPath() and with its
    /// own format and suffix entries.
    /// </summary>
    internal static  string BuildTempKeyPath(string  e)
                                 {return string.Format(StringTable.Strings.eqv82WI1g(2418),System.IO.Path.GetTempPath(),System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(33554483)).Assembly.GetName().Name+StringTable.Strings.eqv82WI1g(2444)+e);
    }
    /// <summary>
    /// Null or empty input gives an empty string without hashing.
    /// </summary>
    internal static  string ComputeMd5Hex(string  e)
                                 {if(e==null||e.Length==0)                                       {return  string.Empty;}
      System.Security.Cryptography.MD5  o=new System.Security.Cryptography.MD5CryptoServiceProvider();
      // Encoding.Default is the system ANSI code page, so non-ASCII input can hash differently on
      // machines with other code pages.
      System.Byte[]  ad=System.Text.Encoding.Default.GetBytes(e);
      System.Byte[]  ae=o.ComputeHash(ad);
      // BitConverter.ToString writes the 16 digest bytes as uppercase hex pairs. The Replace then
      // removes a string-table entry from that text.
      return System.BitConverter.ToString(ae).Replace(StringTable.Strings.eqv82WI1g(2450),"");
    }
    /// <summary>
    /// A design-time context can provide a type-resolution service, and then its GetPathOfAssembly
    /// gives the directory. A null context, a missing service or a null path all fall through to
    /// the assembly's own location.
    /// </summary>
    internal static  string GetLicenseDirectory(System.ComponentModel.LicenseContext  e)
                                 {string  o=null;
      if(e!=null)
        {System.ComponentModel.Design.ITypeResolutionService  ad=(System.ComponentModel.Design.ITypeResolutionService)(e.GetService(System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777424))));
          if(ad!=null)
            {o=System.IO.Path.GetDirectoryName(ad.GetPathOfAssembly(System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(33554483)).Assembly.GetName()));}
        }
      if(o!=null)
        {return  o;}
      o=System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(33554483)).Assembly.CodeBase;
      // A CodeBase that starts with the table prefix has a table string stripped to leave a plain
      // path. Any other CodeBase is dropped in favour of the module's fully qualified file name.
      if(o.StartsWith(StringTable.Strings.eqv82WI1g(2456)))
        {o=o.Replace(StringTable.Strings.eqv82WI1g(2476),"");}
      else
        {o=System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(33554483)).Module.FullyQualifiedName;}
      return  System.IO.Path.GetDirectoryName(o);
    }
    /// <summary>
    /// stateA alone depends on the seed, and the other three words come from fixed fields. The same
    /// seed therefore always gives the same sequence.
    /// </summary>
    internal  void  Seed(int  e)
                                 {stateA=(uint)(e);stateB=SeedA;stateC=eRcZrRYAM;stateD=SeedC;
    }
    /// <summary>
    /// One xorshift step (shifts 11, 8 and 19) rotates the four state words and produces a new
    /// stateD. Its top bit is masked off, and int.MaxValue is rejected by drawing again, so results
    /// lie in 0 to int.MaxValue - 1.
    /// </summary>
    internal  int  NextInt()
                                 {uint  e=stateA^(stateA<<11);stateA=stateB;stateB=stateC;stateC=stateD;stateD=(stateD^(stateD>>19))^(e^(e>>8));uint  o=stateD&2147483647u;
      if(o==2147483647u)                                      {return  NextInt();}
      return  (int)(o);
    }
    /// <summary>
    /// A negative bound throws. Otherwise the masked 31-bit output is multiplied by UnitScale and
    /// by e and then truncated.
    /// </summary>
    internal  int  NextIntUpTo(int  e)
                                 {if(e<0)
        {throw new System.Exception(StringTable.Strings.eqv82WI1g(2496)+e.ToString()+StringTable.Strings.eqv82WI1g(2522));}
      uint  o=stateA^(stateA<<11);stateA=stateB;stateB=stateC;stateC=stateD;stateD=(stateD^(stateD>>19))^(o^(o>>8));return  (int)(UnitScale*(int.MaxValue&(int)(stateD))*e);}
    /// <summary>
    /// Any core result outside e to o is replaced by the upper bound o.
    /// </summary>
    internal  int  NextIntInRange(int  e,int  o)
                                 {int  ad=NextIntRangeCore(e,o);
      if(ad<e||ad>o)                                      {return  o;}
      return  ad;
    }
    /// <summary>
    /// If e &gt; o the method throws. When o - e overflows int, the difference is taken as a long
    /// and scaled by RangeScale using the full unsigned stateD. For example, e = -2000000000 and o
    /// = 2000000000 give ae = -294967296, so the long width 4000000000 is used instead.
    /// </summary>
    private  int  NextIntRangeCore(int  e,int  o)
                                 {if(e>o)
        {throw new System.Exception(StringTable.Strings.eqv82WI1g(2574));}
      uint  ad=stateA^(stateA<<11);stateA=stateB;stateB=stateC;stateC=stateD;int  ae=o-e;
      if(ae<0)                                      {return  e+(int)(RangeScale*(stateD=(stateD^(stateD>>19))^(ad^(ad>>8)))*((long)(o)-e));}
      return  e+(int)(UnitScale*(int.MaxValue&(int)(stateD=(stateD^(stateD>>19))^(ad^(ad>>8))))*ae);
    }
    /// <summary>
    /// This is the same step as NextInt, but the masked value times UnitScale is returned without
    /// rejecting int.MaxValue.
    /// </summary>
    internal  double  NextDouble()
                                 {uint  e=stateA^(stateA<<11);stateA=stateB;stateB=stateC;stateC=stateD;return  UnitScale*(int.MaxValue&(int)(stateD=(stateD^(stateD>>19))^(e^(e>>8))));
    }
    /// <summary>
    /// The state is copied into locals for the loop and written back at the end, so a null array
    /// throws before any state changes.
    /// </summary>
    internal  void  NextBytes2(byte[]  e)
                                 {uint  o=stateA;uint  ad=stateB;uint  ae=stateC;uint  af=stateD;int  ag=0;uint  ah;
      // Each loop pass writes one output as four bytes, lowest byte first, while at least four
      // slots remain. For length 10, ai = 7, so passes at 0 and 4 fill 8 bytes and the tail step
      // fills bytes 8 and 9.
      int  ai=(e.Length-3);
      while(ag<ai)
        {ah=o^(o<<11);o=ad;ad=ae;ae=af;af=(af^(af>>19))^(ah^(ah>>8));e[ag++]=(byte)af;e[ag++]=(byte)(af>>8);e[ag++]=(byte)(af>>16);e[ag++]=(byte)(af>>24);
        }
      // Only one more output is drawn for the last one to three bytes, and its unused high bytes
      // are thrown away. An empty array skips both parts and leaves the state unchanged.
      if(ag<e.Length)
        {ah=o^(o<<11);o=ad;ad=ae;ae=af;af=(af^(af>>19))^(ah^(ah>>8));e[ag++]=(byte)af;
          if(ag<e.Length)
            {e[ag++]=(byte)(af>>8);
              if(ag<e.Length)
                {e[ag++]=(byte)(af>>16);
                  if(ag<e.Length)
                    {e[ag]=(byte)(af>>24);}
                }
            }
        }
      stateA=o;stateB=ad;stateC=ae;stateD=af;
    }
    /// <summary>
    /// Returns the full 32-bit output of one step without masking.
    /// </summary>
    internal  uint  NextUInt()
                                 {uint  e=stateA^(stateA<<11);stateA=stateB;stateB=stateC;stateC=stateD;return  (stateD=(stateD^(stateD>>19))^(e^(e>>8)));
    }
    /// <summary>
    /// Masks off the sign bit, giving 0 to int.MaxValue, and int.MaxValue itself is not rejected.
    /// </summary>
    internal  int  NextPositiveInt()
                                 {uint  e=stateA^(stateA<<11);stateA=stateB;stateB=stateC;stateC=stateD;return  int.MaxValue&(int)(stateD=(stateD^(stateD>>19))^(e^(e>>8)));
    }
    /// <summary>
    /// One 32-bit output serves several calls. When bitBuffer is 1, a new value is drawn into
    /// lastOutput and the mask resets to HighBitMask. Each later call shifts the mask right and
    /// tests the next lower bit. A call returns true when the tested bit is 0.
    /// </summary>
    internal  bool  NextBit()
                                 {if(bitBuffer==1u)
        {uint  e=stateA^(stateA<<11);stateA=stateB;stateB=stateC;stateC=stateD;lastOutput=(stateD=(stateD^(stateD>>19))^(e^(e>>8)));bitBuffer=HighBitMask;return  (lastOutput&bitBuffer)==0u;}
      return  (lastOutput&(bitBuffer>>=1))==0u;
    }
    private  void  EmptyHook()
                                 {}
    /// <summary>
    /// Selects the attribute by comparing o with type handles from the table. It reads only the
    /// first instance, with inherit set to false. A missing attribute throws
    /// IndexOutOfRangeException, which the catch turns into "". A type that matches no branch also
    /// returns "".
    /// </summary>
    private  string  GetAssemblyAttributeValue(System.Reflection.Assembly  e,System.Type  o)
                                 {try
        {if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777231)))
            {System.Reflection.AssemblyCompanyAttribute  ad=(System.Reflection.AssemblyCompanyAttribute)(e.GetCustomAttributes(o,false)[0]);
              return  ad.Company.ToString();}
          if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777233)))
            {System.Reflection.AssemblyCopyrightAttribute  ae=(System.Reflection.AssemblyCopyrightAttribute)(e.GetCustomAttributes(o,false)[0]);
              return  ae.Copyright.ToString();}
          if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777230)))
            {System.Reflection.AssemblyDescriptionAttribute  af=(System.Reflection.AssemblyDescriptionAttribute)(e.GetCustomAttributes(o,false)[0]);
              return  af.Description.ToString();}
          if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777227)))
            {System.Reflection.AssemblyProductAttribute  ag=(System.Reflection.AssemblyProductAttribute)(e.GetCustomAttributes(o,false)[0]);
              return  ag.Product.ToString();}
          if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777229)))
            {System.Reflection.AssemblyTitleAttribute  ah=(System.Reflection.AssemblyTitleAttribute)(e.GetCustomAttributes(o,false)[0]);
              return  ah.Title.ToString();}
          if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777234)))
            {System.Reflection.AssemblyTrademarkAttribute  ai=(System.Reflection.AssemblyTrademarkAttribute)(e.GetCustomAttributes(o,false)[0]);
              return  ai.Trademark.ToString();}
          if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777433)))
            {System.Version  aj=e.GetName().Version;
              // Two string-table entries are removed from the version text before it is returned.
              return  aj.ToString().Replace(StringTable.Strings.eqv82WI1g(3780),"").Replace(StringTable.Strings.eqv82WI1g(3788),"");}
          if(o==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777399)))
            {return  e.GetName().Name;}
        }
      catch                                       {return "";}
      return "";
    }
    /// <summary>
    /// Checks every assembly loaded in the current AppDomain and returns true on the first exact,
    /// case-sensitive match. An assembly that lacks the attribute throws inside the try, which only
    /// skips that assembly.
    /// </summary>
    private  bool  AssemblyAttributeMatches(System.Type  e,string  o)
                                 {foreach(System.Reflection.Assembly  af in System.AppDomain.CurrentDomain.GetAssemblies())
        {try
            {if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777231)))
                {System.Reflection.AssemblyCompanyAttribute  ag=(System.Reflection.AssemblyCompanyAttribute)(af.GetCustomAttributes(e,false)[0]);
                  if(ag.Company.ToString()==o)                          {return true;}
                }
              if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777233)))
                {System.Reflection.AssemblyCopyrightAttribute  ah=(System.Reflection.AssemblyCopyrightAttribute)(af.GetCustomAttributes(e,false)[0]);
                  if(ah.Copyright.ToString()==o)                          {return true;}
                }
              if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777230)))
                {System.Reflection.AssemblyDescriptionAttribute  ai=(System.Reflection.AssemblyDescriptionAttribute)(af.GetCustomAttributes(e,false)[0]);
                  if(ai.Description.ToString()==o)                          {return true;}
                }
              if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777227)))
                {System.Reflection.AssemblyProductAttribute  aj=(System.Reflection.AssemblyProductAttribute)(af.GetCustomAttributes(e,false)[0]);
                  if(aj.Product.ToString()==o)                          {return true;}
                }
              if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777229)))
                {System.Reflection.AssemblyTitleAttribute  ak=(System.Reflection.AssemblyTitleAttribute)(af.GetCustomAttributes(e,false)[0]);
                  if(ak.Title.ToString()==o)                          {return true;}
                }
              if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777234)))
                {System.Reflection.AssemblyTrademarkAttribute  al=(System.Reflection.AssemblyTrademarkAttribute)(af.GetCustomAttributes(e,false)[0]);
                  if(al.Trademark.ToString()==o)                          {return true;}
                }
              if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777433)))
                {System.Version  am=af.GetName().Version;
                  // Both sides have the same kind of table strings removed, so the version text is
                  // compared in the same normalised form.
                  if((am.ToString().Replace(StringTable.Strings.eqv82WI1g(3794),"").Replace(StringTable.Strings.eqv82WI1g(3802),""))==o.Replace(StringTable.Strings.eqv82WI1g(3808),"").Replace(StringTable.Strings.eqv82WI1g(3816),""))                            {return true;}
                }
              if(e==System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(16777399)))
                {if(af.GetName().Name.ToString()==o)                              {return true;}
                }
            }
          catch
            {}
        }
      return  false;
    }
    internal static  bool  IsTampered()
                                 {
      return false;
    }
    /// <summary>
    /// The first route scans the types of the handle-table assembly for a type carrying an
    /// attribute with the given full name. It then calls a static member, named by a table string,
    /// on that type and returns. Reflection errors fall back to MessageBox, a MessageBox failure
    /// calls LogMessage, and the outer catch means the method never throws.
    /// </summary>
    internal static  void  ShowMessage(string  message)
                                 {try
        {try
            {System.Type[]  e=System.Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(33554489)).Assembly.GetTypes();
              int  o=0;
              while(o<e.Length)
                {foreach(object am in e[o].GetCustomAttributes(false))
                    {
                      if(am.GetType().FullName=="eB1ukpI8CubRcpXmWR.eJV5a0dPJIKnqexeyQ")
                        {e[o].InvokeMember(StringTable.Strings.eqv82WI1g(3822),System.Reflection.BindingFlags.InvokeMethod,null,null,new object[1]{message});
                          return;}
                    }
                  o++;
                }
            }
          catch
            {}
          try
            {System.Windows.Forms.MessageBox.Show(message);}
          catch
            {LogMessage(StringTable.Strings.eqv82WI1g(3848)+message+StringTable.Strings.eqv82WI1g(3928));}
        }
      catch
        {}
    }
    internal static  void  LogMessage(string  e)
                                 {
    }
    /// <summary>
    /// A successful result is cached in cachedEntryLocation. If an exception occurs, "" is returned
    /// and nothing is cached, so the next call tries again.
    /// </summary>
    private static  string GetEntryLocation()
                                 {try
        {if(cachedEntryLocation==null)
            {System.Reflection.Assembly  e=System.Reflection.Assembly.GetEntryAssembly();
              // GetEntryAssembly returns null when the process was started from unmanaged code. In
              // that case GetModuleFileName with a null module handle gives the path of the
              // process executable, read into a 260-character buffer.
              if(e==null)
                {try
                    {System.Text.StringBuilder  o=new System.Text.StringBuilder(260);GetModuleFileName(System.IntPtr.Zero,o,o.Capacity);
                      cachedEntryLocation=System.IO.Path.GetFullPath(o.ToString());}
                  catch
                    {string  ad=e.EscapedCodeBase;
                      System.Uri  ae=new System.Uri(ad);
                      if(ae.Scheme==StringTable.Strings.eqv82WI1g(3958))
                        {cachedEntryLocation=ToLocalFilePath(ad);}
                      else
                        {cachedEntryLocation=ae.ToString();}
                    }
                }
              else
                {string  af=e.EscapedCodeBase;
                  System.Uri  ag=new System.Uri(af);
                  // A code base whose scheme equals the table entry is turned into a local path.
                  // Any other scheme is returned as the URI text.
                  if(ag.Scheme==StringTable.Strings.eqv82WI1g(3970))
                    {cachedEntryLocation=ToLocalFilePath(af);}
                  else
                    {cachedEntryLocation=ag.ToString();}
                }
            }
          return  cachedEntryLocation;}
      catch
        {return"";}
    }
    internal static  string ToLocalFilePath(string  e)
                                 {System.Uri  o=new System.Uri(e);
      return  o.LocalPath+o.Fragment;
    }
    /// <summary>
    /// Segments are built in the order af, e, o, ad, ae, ag, which is not the parameter order. A
    /// set flag hashes the UTF-16 text of its source and formats bytes 3 and 11. A cleared flag
    /// hashes the fingerprint built so far and formats other byte pairs, so changing one flag also
    /// changes every later filler segment. All segments except the last end with a table separator.
    /// </summary>
    internal static  string BuildMachineFingerprint(bool  e,bool  o,bool  ad,bool  ae,bool  af,bool  ag)
                                 {lock(HashLock)
        {
          string  ah="";
          System.Security.Cryptography.MD5  ai=new System.Security.Cryptography.MD5CryptoServiceProvider();
          // With af cleared, the first segment is a fixed table string, so later filler segments
          // have a stable starting point.
          if(af)
            {System.Byte[]  aj=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(eITFAtXqT()));ah=aj[3].ToString(StringTable.Strings.eqv82WI1g(3982))+aj[11].ToString(StringTable.Strings.eqv82WI1g(3990))+StringTable.Strings.eqv82WI1g(3998);}
          else{ah=StringTable.Strings.eqv82WI1g(4004);}
          if(e)
            {System.Byte[]  ak=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(eKRdeJk5i()));ah=ah+ak[3].ToString(StringTable.Strings.eqv82WI1g(4018))+ak[11].ToString(StringTable.Strings.eqv82WI1g(4026))+StringTable.Strings.eqv82WI1g(4034);}
          else{System.Byte[]  al=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ah));
              ah=ah+al[6].ToString(StringTable.Strings.eqv82WI1g(4040))+al[7].ToString(StringTable.Strings.eqv82WI1g(4048))+StringTable.Strings.eqv82WI1g(4056);}
          if(o)
            {System.Byte[]  am=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(evoVc6stt()));ah=ah+am[3].ToString(StringTable.Strings.eqv82WI1g(4062))+am[11].ToString(StringTable.Strings.eqv82WI1g(4070))+StringTable.Strings.eqv82WI1g(4078);}
          else{System.Byte[]  an=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ah));
              ah=ah+an[15].ToString(StringTable.Strings.eqv82WI1g(4084))+an[7].ToString(StringTable.Strings.eqv82WI1g(4092))+StringTable.Strings.eqv82WI1g(4100);}
          if(ad)
            {System.Byte[]  ao=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(expK40byv()));ah=ah+ao[3].ToString(StringTable.Strings.eqv82WI1g(4106))+ao[11].ToString(StringTable.Strings.eqv82WI1g(4114))+StringTable.Strings.eqv82WI1g(4122);}
          else{System.Byte[]  ap=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ah));
              ah=ah+ap[2].ToString(StringTable.Strings.eqv82WI1g(4128))+ap[14].ToString(StringTable.Strings.eqv82WI1g(4136))+StringTable.Strings.eqv82WI1g(4144);}
          if(ae)
            {System.Byte[]  aq=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(e1Wlo0scy()));ah=ah+aq[3].ToString(StringTable.Strings.eqv82WI1g(4150))+aq[11].ToString(StringTable.Strings.eqv82WI1g(4158))+StringTable.Strings.eqv82WI1g(4166);}
          else{System.Byte[]  ar=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ah));
              ah=ah+ar[1].ToString(StringTable.Strings.eqv82WI1g(4172))+ar[9].ToString(StringTable.Strings.eqv82WI1g(4180))+StringTable.Strings.eqv82WI1g(4188);}
          // The last segment adds no separator, so the string does not end with one.
          if(ag)
            {System.Byte[]  @as=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(em5xkOZR8()));ah=ah+@as[3].ToString(StringTable.Strings.eqv82WI1g(4194))+@as[11].ToString(StringTable.Strings.eqv82WI1g(4202));}
          else{System.Byte[]  at=ai.ComputeHash(System.Text.Encoding.Unicode.GetBytes(ah));
              ah=ah+at[6].ToString(StringTable.Strings.eqv82WI1g(4210))+at[8].ToString(StringTable.Strings.eqv82WI1g(4218));}
          return  ah;
        }
    }
  }
}
