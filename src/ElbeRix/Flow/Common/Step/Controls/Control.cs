/*
 * Abstract base for step controls that are sent as XML. The XmlInclude list tells XmlSerializer
 * which derived types may appear where a Control is declared. A concrete control missing from this
 * list makes serialization fail when an instance of it is met.
 */
using System.Xml.Serialization;

namespace ElbeRix.Flow.Common.Step.Controls
{
    [XmlInclude(typeof(YesNo))]
    [XmlInclude(typeof(TextBox))]
    [XmlInclude(typeof(NumericBox))]
    [XmlInclude(typeof(CheckBox))]
    [XmlInclude(typeof(DatePicker))]
    [XmlInclude(typeof(ListSelection))]
    [XmlInclude(typeof(Icon))]
    [XmlInclude(typeof(ImagePicker))]
    [XmlInclude(typeof(MenuSelection))]
    [XmlInclude(typeof(TablePresentation))]
    [XmlInclude(typeof(Link))]
    [XmlInclude(typeof(RecordField))]
    [XmlInclude(typeof(TextBlock))]
    [XmlInclude(typeof(Header))]
    [XmlInclude(typeof(ListPresentation))]
    [XmlInclude(typeof(TimePicker))]
    [XmlInclude(typeof(FilePicker))]
    public abstract class Control
    {
        #region Properties

        public string Target { get; set; }

        public bool IsFocusable { get; set; }

        #endregion
    }
}
