// Stand-in for ComponentOne's report engine C1.C1Report (commercial, not served by any registry). The report engine
// is not rebuilt: C1Report loads a plain report definition, lets the program fill its fields (StartReport,
// PrintSection) and lays the fields out, section after section, as a plain FixedDocument.
// Definition file (plainest form):
//   <Reports>
//     <Report Name="...">
//       <Section Type="GroupHeader1">            (a SectionTypeEnum name)
//         <Field Name="totalNetProfit" Text="" />
//       </Section>
//     </Report>
//   </Reports>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml.Linq;

namespace C1.C1Report
{
    public enum SectionTypeEnum
    {
        GroupHeader1,
        Footer
    }

    public class ReportEventArgs : EventArgs
    {
        public SectionTypeEnum Section { get; set; }
    }

    public class Field
    {
        public Field()
        {
            ForeColor = Colors.Black;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public Color ForeColor { get; set; }

        /// <summary>The field's text as a number where it reads as one, else the text.</summary>
        public object Value
        {
            get
            {
                decimal number;
                if (decimal.TryParse(Text, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out number))
                    return number;
                return Text;
            }
        }
    }

    public class Section
    {
        public Section(SectionTypeEnum type)
        {
            Type = type;
            Fields = new List<Field>();
        }

        public SectionTypeEnum Type { get; private set; }
        public List<Field> Fields { get; private set; }
    }

    public class FieldCollection
    {
        private readonly C1Report _report;

        internal FieldCollection(C1Report report)
        {
            _report = report;
        }

        public Field this[string name]
        {
            get
            {
                var field = _report.Sections.All.SelectMany(s => s.Fields).FirstOrDefault(f => f.Name == name);
                if (field == null)
                    throw new ArgumentException("The report has no field named '" + name + "'.", "name");
                return field;
            }
        }
    }

    public class SectionCollection
    {
        internal readonly List<Section> All = new List<Section>();

        public Section this[SectionTypeEnum type]
        {
            get
            {
                var section = All.FirstOrDefault(s => s.Type == type);
                if (section == null)
                    throw new ArgumentException("The report has no section " + type + ".", "type");
                return section;
            }
        }
    }

    public class C1Report
    {
        private const int FieldsPerPage = 40;

        public C1Report()
        {
            Fields = new FieldCollection(this);
            Sections = new SectionCollection();
        }

        public FieldCollection Fields { get; private set; }
        public SectionCollection Sections { get; private set; }

        /// <summary>The rendered report (after Render).</summary>
        public FixedDocumentSequence FixedDocumentSequence { get; private set; }

        public event EventHandler StartReport;
        public event EventHandler<ReportEventArgs> PrintSection;

        /// <summary>Loads the report named reportName from a definition file (format above).</summary>
        public void Load(string fileName, string reportName)
        {
            var report = XDocument.Load(fileName).Descendants("Report").FirstOrDefault(r => (string)r.Attribute("Name") == reportName);
            if (report == null)
                throw new ArgumentException("'" + fileName + "' holds no report named '" + reportName + "'.", "reportName");
            Sections.All.Clear();
            foreach (var element in report.Elements("Section"))
            {
                var section = new Section((SectionTypeEnum)Enum.Parse(typeof(SectionTypeEnum), (string)element.Attribute("Type")));
                section.Fields.AddRange(element.Elements("Field").Select(f => new Field { Name = (string)f.Attribute("Name"), Text = (string)f.Attribute("Text") }));
                Sections.All.Add(section);
            }
        }

        /// <summary>Changes to the definition take effect at once in this stand-in.</summary>
        public void EndInit()
        {
        }

        /// <summary>Raises StartReport, then PrintSection for each section, and lays the fields out as FixedDocumentSequence.</summary>
        public void Render()
        {
            if (StartReport != null)
                StartReport(this, EventArgs.Empty);
            var lines = new List<Field>();
            foreach (var section in Sections.All)
            {
                if (PrintSection != null)
                    PrintSection(this, new ReportEventArgs { Section = section.Type });
                lines.AddRange(section.Fields);
            }

            var document = new FixedDocument();
            for (var start = 0; start == 0 || start < lines.Count; start += FieldsPerPage)
            {
                var panel = new StackPanel { Margin = new Thickness(48) };
                foreach (var field in lines.Skip(start).Take(FieldsPerPage))
                    panel.Children.Add(new TextBlock { Text = field.Text, Foreground = new SolidColorBrush(field.ForeColor), Margin = new Thickness(0, 2, 0, 2) });
                var page = new FixedPage { Width = 816, Height = 1056 };
                page.Children.Add(panel);
                var content = new PageContent();
                ((IAddChild)content).AddChild(page);
                document.Pages.Add(content);
            }
            var sequence = new FixedDocumentSequence();
            var reference = new DocumentReference();
            reference.SetDocument(document);
            sequence.References.Add(reference);
            FixedDocumentSequence = sequence;
        }
    }
}
