/*
 * A Button subclass that hooks its own Click event to ClickBtn in the constructor and takes a
 * splitter panel, an argument array and a class name through write-only properties, which it only
 * stores in private fields.
 */
using System;

using System.Windows.Forms;

namespace EPDMSGT
{
    class BELRALIN_Button : Button
    {
        SplitterPanel m_panel;
        object[] objArgs;
        string m_strClassName = string.Empty;
        public BELRALIN_Button()
        {
            Click += new EventHandler(ClickBtn);
        }

        public SplitterPanel SplitPanel
        {
            set
            {
                m_panel = value;
            }
        }

        public object[] Args
        {
            set
            {
                objArgs = value;
            }
        }

        public string ClassName
        {
            set
            {
                m_strClassName = value;
            }
        }

        public void ClickBtn(object sender, EventArgs e)
        {
        }
    }
}
