/*
 * Plain holder for a companion service's name, file name and optional app settings; AppSettings
 * stays null when the constructor's last argument is omitted.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Rm
{
    public class CustomServiceInput : ICustomServiceInput
    {
        public string ServiceName { get; set; }
        public string FileName { get; set; }
        public Dictionary<string, string> AppSettings { get; set; }

        public CustomServiceInput(string serviceName, string serviceFileName, Dictionary<string, string> appSettings = null)
        {
            ServiceName = serviceName;
            FileName = serviceFileName;
            AppSettings = appSettings;
        }
    }
}
