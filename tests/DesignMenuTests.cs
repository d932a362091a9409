using System.Drawing;
using System.Reflection;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Properties;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The design-time quick access menus and the style presets they apply.
    /// </summary>
    public class DesignMenuTests
    {
        [Fact]
        public void EveryPreset_AppliesOntoAFreshToolTip()
        {
            foreach (PropertyInfo MyPreset in typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (MyPreset.PropertyType != typeof(string))
                    continue;
                KRichToolTip MyToolTip = AboutScreen.CreateClosingAbout(() => new KRichToolTip());
                XmlDocument MyDocument = new XmlDocument();
                MyDocument.LoadXml((string)MyPreset.GetValue(null, null));
                XmlSerializer.DeSerializeObjectFromXML(MyToolTip, MyDocument);

                string MyName = MyPreset.Name.Substring("KRichToolTip_".Length);
                KRichToolTipStyle MyStyle = MyToolTip.ToolTipStyle;
                if (MyName.StartsWith("Office2007"))
                    Assert.Equal(MyName, "Office2007" + MyStyle.Office2007Scheme);
                else
                    Assert.Equal(MyName == "Office2003" ? ControlVisualStyles.Office2003 : ControlVisualStyles.Custom, MyStyle.VisualStyle);
                Assert.Equal(MyName == "Office2007ModernBlue", MyStyle.IsDefault);
                if (MyName == "CoolBlue")
                {
                    Assert.Equal(PaintTypes.LinearGradient, MyStyle.BackgroundStyle.PaintType);
                    Assert.Equal(Color.LightSteelBlue, MyStyle.BackgroundStyle.ColorTo);
                    Assert.Equal(Color.SteelBlue, MyStyle.BorderStyle.SolidColor);
                }
                MyToolTip.Dispose();
            }
        }
    }
}
