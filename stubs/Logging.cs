// Stand-in for the maker's library Galnonor.Server.Domain.Logging, which can't be had: appends each
// entry to a log file in the temp folder.
using System;
using System.IO;

namespace Galnonor.Server.Domain.Logging
{
    public static class Logging
    {
        public static void LoggingInFile(string mensaje, string nombrePC, string ip, string stackTrace)
        {
            string ruta = Path.Combine(Path.GetTempPath(), "Galnonor.Domain.ClientSetting.log");
            File.AppendAllText(ruta, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}{4}{5}{4}", DateTime.Now, nombrePC, ip, mensaje, Environment.NewLine, stackTrace));
        }
    }
}
