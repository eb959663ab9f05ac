/*
 * Per-VM result entry that XmlSerializer writes as the attributes Name, Id and Result. The
 * parameterless constructor XmlSerializer needs sets all three to empty strings.
 */
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
   public class SmVMReportStatus
    {
        [XmlAttribute("Name")]
       public string VMName { get; set; }

       [XmlAttribute("Id")]
       public string VMId { get; set; }

       [XmlAttribute("Result")]
       public string ReportStatus { get; set; }

       public SmVMReportStatus()
       {
         VMName = "";
         VMId = "";
         ReportStatus = "";
       }

       public SmVMReportStatus(string name, string id, string res)
       {
         VMName = name;
         VMId = id;
         ReportStatus = res;
       }
    }
}
