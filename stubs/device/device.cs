// Stand-in for the fingerprint terminal, not the device itself: `mono device.exe FILE [PORT]` listens on
// loopback at PORT (4370 by default). FILE holds tab-separated lines, users as "U enroll name password
// privilege enabled(1/0)" and templates as "T enroll finger flag base64-data". A request line "U" or "T"
// is answered by the lines of that kind, less the kind, and an empty line.
namespace Device
{
    internal sealed class Program
    {
        public static void Main(string[] args)
        {
            string[] astrLines = System.IO.File.ReadAllLines(args[0]);
            System.Net.Sockets.TcpListener objListener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, args.Length > 1 ? System.Convert.ToInt32(args[1]) : 4370);
            objListener.Start();
            while (true)
            {
                using (System.Net.Sockets.TcpClient objClient = objListener.AcceptTcpClient())
                {
                    System.IO.StreamReader objReader = new System.IO.StreamReader(objClient.GetStream());
                    System.IO.StreamWriter objWriter = new System.IO.StreamWriter(objClient.GetStream());
                    string strKind;
                    while ((strKind = objReader.ReadLine()) != null)
                    {
                        foreach (string strLine in astrLines)
                        {
                            if (strLine.StartsWith(strKind + "\t"))
                            {
                                objWriter.WriteLine(strLine.Substring(strKind.Length + 1));
                            }
                        }
                        objWriter.WriteLine();
                        objWriter.Flush();
                    }
                }
            }
        }
    }
}
