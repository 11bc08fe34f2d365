/*
 * SystemEntities is an Entity Framework ObjectContext that exposes four entity sets: Awards,
 * Notebooks, Users and sysDBInfo. Each constructor passes connection information and a container
 * name to the base class, then turns on lazy loading. Each set is created on first access and
 * cached, and each AddTo method adds a new object to the context through AddObject.
 */
namespace TraderPad.Model {
using System.Data.Objects;
using System.Data.EntityClient;

public class SystemEntities : ObjectContext
{

    #region Constructors
    /// <summary>
    /// Parameterless form: both the connection argument and the container name come from eqv82WI1g
    /// calls.
    /// </summary>
    public SystemEntities() : base(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17224), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17266))
    {
            // Set in every constructor, so related data is fetched on access whichever constructor
            // built the context.
            ContextOptions.LazyLoadingEnabled = true;
    }

    /// <summary>
    /// The caller supplies the connection string; only the container name is fixed.
    /// </summary>
    public SystemEntities(string connectionString) : base(connectionString, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17298))
    {
            ContextOptions.LazyLoadingEnabled = true;
    }

    /// <summary>
    /// Uses an already built EntityConnection instead of a connection string.
    /// </summary>
    public SystemEntities(EntityConnection connection) : base(connection, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17330))
    {
        ContextOptions.LazyLoadingEnabled = true;
    }

    #endregion

    #region ObjectSet Properties

    private ObjectSet<Award> _Awards;
    public ObjectSet<Award> Awards
    {
        get
        {
            // Created on first read with CreateObjectSet and kept in the field, so later reads on
            // this context return the same ObjectSet instance.
            if ((_Awards == null))
            {
                _Awards = base.CreateObjectSet<Award>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17362));
            }
            return _Awards;
        }
    }

    private ObjectSet<Notebook> _Notebooks;
    public ObjectSet<Notebook> Notebooks
    {
        get
        {
            if ((_Notebooks == null))
            {
                _Notebooks = base.CreateObjectSet<Notebook>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17378));
            }
            return _Notebooks;
        }
    }

    private ObjectSet<User> _Users;
    public ObjectSet<User> Users
    {
        get
        {
            if ((_Users == null))
            {
                _Users = base.CreateObjectSet<User>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17400));
            }
            return _Users;
        }
    }

    private ObjectSet<sysDBInfo> _sysDBInfo;
    public ObjectSet<sysDBInfo> sysDBInfo
    {
        get
        {
            if ((_sysDBInfo == null))
            {
                _sysDBInfo = base.CreateObjectSet<sysDBInfo>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17414));
            }
            return _sysDBInfo;
        }
    }

    #endregion

    #region AddTo Methods

    /// <summary>
    /// AddObject puts the award in the Added state; it is inserted only when SaveChanges runs on
    /// this context.
    /// </summary>
    public void AddToAwards(Award award)
    {
        base.AddObject(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17436), award);
    }

    public void AddToNotebooks(Notebook notebook)
    {
        base.AddObject(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17452), notebook);
    }

    public void AddToUsers(User user)
    {
        base.AddObject(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17474), user);
    }

    public void AddTosysDBInfo(sysDBInfo sysDBInfo)
    {
        base.AddObject(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17488), sysDBInfo);
    }

    #endregion

    }
}
