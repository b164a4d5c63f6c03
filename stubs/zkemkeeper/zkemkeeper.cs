// Replacement for the terminal maker's zkemkeeper COM SDK, with only the members ConsoleApplication1 calls.
// It asks the terminal at ip:port over TCP with a request line ("U" users, "T" templates),
// answered by tab-separated lines and an empty line.
namespace zkemkeeper
{
    public interface IZKEM
    {
        bool Connect_Net(string strIP, int iPort);
        bool EnableDevice(int iMachineNumber, bool bFlag);
        bool ReadAllUserID(int iMachineNumber);
        bool ReadAllTemplate(int iMachineNumber);
        bool SSR_GetAllUserInfo(int iMachineNumber, out string strEnrollNo, out string strName, out string strPassword, out int iPrivilege, out bool bEnabled);
        bool GetUserTmpExStr(int iMachineNumber, string strEnrollNo, int iFingerIndex, out int iFlag, out string strTmpData, out int iTmpLength);
        bool GetLastError(ref int iErrorCode);
        void Disconnect();
    }

    public interface CZKEM : IZKEM
    {
    }

    public class CZKEMClass : CZKEM
    {
        private System.Net.Sockets.TcpClient objClient;
        private System.IO.StreamReader objReader;
        private System.IO.StreamWriter objWriter;
        private System.Collections.Generic.List<string[]> lstUsers = new System.Collections.Generic.List<string[]>();
        private System.Collections.Generic.List<string[]> lstTemplates = new System.Collections.Generic.List<string[]>();
        private int iUser;
        private int iLastError;

        public bool Connect_Net(string strIP, int iPort)
        {
            try
            {
                objClient = new System.Net.Sockets.TcpClient(strIP, iPort);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                iLastError = ex.ErrorCode;
                return false;
            }
            objReader = new System.IO.StreamReader(objClient.GetStream());
            objWriter = new System.IO.StreamWriter(objClient.GetStream());
            objWriter.AutoFlush = true;
            return true;
        }

        /// <summary>
        /// This stub ignores bFlag and only reports whether the TCP client is connected, so calling
        /// it with false locks nothing; in the zkemkeeper SDK, false disables the terminal's keypad
        /// and sensor until it is enabled again.
        /// </summary>
        public bool EnableDevice(int iMachineNumber, bool bFlag)
        {
            return objClient != null && objClient.Connected;
        }

        private System.Collections.Generic.List<string[]> Request(string strKind)
        {
            System.Collections.Generic.List<string[]> lstRows = new System.Collections.Generic.List<string[]>();
            objWriter.WriteLine(strKind);
            string strLine;
            while (!string.IsNullOrEmpty(strLine = objReader.ReadLine()))
            {
                lstRows.Add(strLine.Split('\t'));
            }
            return lstRows;
        }

        public bool ReadAllUserID(int iMachineNumber)
        {
            lstUsers = Request("U");
            iUser = 0;
            return true;
        }

        public bool ReadAllTemplate(int iMachineNumber)
        {
            lstTemplates = Request("T");
            return true;
        }

        public bool SSR_GetAllUserInfo(int iMachineNumber, out string strEnrollNo, out string strName, out string strPassword, out int iPrivilege, out bool bEnabled)
        {
            strEnrollNo = strName = strPassword = "";
            iPrivilege = 0;
            bEnabled = false;
            if (iUser >= lstUsers.Count)
            {
                return false;
            }
            string[] astrUser = lstUsers[iUser++];
            strEnrollNo = astrUser[0];
            strName = astrUser[1];
            strPassword = astrUser[2];
            iPrivilege = System.Convert.ToInt32(astrUser[3]);
            bEnabled = astrUser[4] == "1";
            return true;
        }

        public bool GetUserTmpExStr(int iMachineNumber, string strEnrollNo, int iFingerIndex, out int iFlag, out string strTmpData, out int iTmpLength)
        {
            string[] astrTmpl = lstTemplates.Find(a => a[0] == strEnrollNo && a[1] == System.Convert.ToString(iFingerIndex));
            iFlag = iTmpLength = 0;
            strTmpData = "";
            if (astrTmpl == null)
            {
                return false;
            }
            iFlag = System.Convert.ToInt32(astrTmpl[2]);
            strTmpData = astrTmpl[3];
            iTmpLength = System.Convert.FromBase64String(strTmpData).Length;
            return true;
        }

        /// <summary>
        /// The only code this stub stores is the SocketException ErrorCode from Connect_Net, a
        /// Windows socket error rather than one of the SDK's own error codes.
        /// </summary>
        public bool GetLastError(ref int iErrorCode)
        {
            iErrorCode = iLastError;
            return true;
        }

        public void Disconnect()
        {
            objClient.Close();
        }
    }
}
