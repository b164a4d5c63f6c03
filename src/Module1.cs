namespace ConsoleApplication1.My
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public MyApplication()
        {
        }
    }
}

namespace ConsoleApplication1.My
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
    internal class MyComputer : Microsoft.VisualBasic.Devices.Computer
    {
        [System.Diagnostics.DebuggerHidden]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }
}

namespace ConsoleApplication1.My
{
    [Microsoft.VisualBasic.HideModuleName]
    [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class MyProject
    {
        private static readonly MyComputer objComputer = new MyComputer();

        internal static MyComputer Computer
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return objComputer;
            }
        }
    }
}

namespace ConsoleApplication1
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class Module1
    {
        [System.STAThread()]
        public static void Main()
        {
            zkemkeeper.CZKEM axCZKEM1;
            int iIndex;
            int iErrorCode = 0;
            int iPort = 4370;
            string strIP;
            string strEnrollNo = "";
            string strName = "";
            string strPassword = "";
            bool bEnabled;
            int iPrivilege = 0;
            string strTmpData = "";
            int iTmpLength;
            int iFlag;
            int iMachineNumber = 1;
            System.IO.StreamWriter objWriter;

            if (System.Environment.GetCommandLineArgs().Length > 1)
            {
                iPort = 4370;
                axCZKEM1 = new zkemkeeper.CZKEMClass();
                strIP = System.Environment.GetCommandLineArgs()[1];
                int iColon = strIP.IndexOf(":");
                if (iColon > -1)
                {
                    iPort = System.Convert.ToInt32(strIP.Substring(iColon + 1));
                    strIP = strIP.Substring(0, iColon);
                }
                if (axCZKEM1.Connect_Net(strIP, iPort))
                {
                    objWriter = ConsoleApplication1.My.MyProject.Computer.FileSystem.OpenTextFileWriter("userinfo.dat", false);

                    System.Xml.XmlDocument objXML = new System.Xml.XmlDocument();
                    System.Xml.XmlElement objUserElement;
                    System.Xml.XmlElement Root = objXML.CreateElement("root");
                    ((System.Xml.XmlDocument)objXML).AppendChild((System.Xml.XmlNode)Root);

                    axCZKEM1.EnableDevice(iMachineNumber, false);
                    axCZKEM1.ReadAllUserID(iMachineNumber);
                    axCZKEM1.ReadAllTemplate(iMachineNumber);
                    while (axCZKEM1.SSR_GetAllUserInfo(iMachineNumber, out strEnrollNo, out strName, out strPassword, out iPrivilege, out bEnabled))
                    {
                        objUserElement = ((System.Xml.XmlDocument)objXML).CreateElement("row");
                        ((System.Xml.XmlElement)objUserElement).SetAttribute("enroll_number", strEnrollNo);
                        ((System.Xml.XmlElement)objUserElement).SetAttribute("name", strName);
                        ((System.Xml.XmlElement)objUserElement).SetAttribute("password", strPassword);
                        ((System.Xml.XmlElement)objUserElement).SetAttribute("privilege", System.Convert.ToString(iPrivilege));
                        ((System.Xml.XmlElement)objUserElement).SetAttribute("enabled", System.Convert.ToString(bEnabled));
                        // For Each fingers of user
                        for (iIndex = 0; iIndex <= 9; iIndex++)
                        {
                            if (axCZKEM1.GetUserTmpExStr(iMachineNumber, strEnrollNo, iIndex, out iFlag, out strTmpData, out iTmpLength))
                            {
                                System.Xml.XmlElement objTmplElement = ((System.Xml.XmlDocument)objXML).CreateElement("row");
                                ((System.Xml.XmlElement)objTmplElement).SetAttribute("finger_index", System.Convert.ToString(iIndex));
                                ((System.Xml.XmlElement)objTmplElement).SetAttribute("flag", System.Convert.ToString(iFlag));
                                ((System.Xml.XmlElement)objTmplElement).SetAttribute("tmp_length", System.Convert.ToString(iTmpLength));
                                ((System.Xml.XmlElement)objTmplElement).SetAttribute("tmp_data", strTmpData);
                                ((System.Xml.XmlNode)objUserElement).AppendChild((System.Xml.XmlNode)objTmplElement);
                            }
                        }
                        Root.AppendChild((System.Xml.XmlNode)objUserElement);
                        objWriter.WriteLine(((System.Xml.XmlNode)objUserElement).OuterXml);
                    }
                    objWriter.Close();
                    axCZKEM1.EnableDevice(iMachineNumber, true);
                    axCZKEM1.Disconnect();
                }
                else
                {
                    axCZKEM1.GetLastError(ref iErrorCode);
                    System.Console.WriteLine("Unable to connect the device, ErrorCode=" + iErrorCode);
                }
            }
            else
            {
                System.Console.WriteLine("No IP");
            }
        }
    }
}

namespace ConsoleApplication1.My
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class MySettings : System.Configuration.ApplicationSettingsBase
    {
        private static MySettings defaultInstance = ((MySettings)(System.Configuration.SettingsBase.Synchronized(new MySettings())));

        [System.Diagnostics.DebuggerNonUserCode]
        public MySettings()
        {
        }

        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
