/*
 * Turns parsed service, process and file-list records into sensor rows that call a local HTTP
 * endpoint on port 8093, passing the device IP and the record's names as quoted arguments. Each
 * row is marked Selected so that CsvFileDevices.WriteToFile keeps it.
 */
using System.ServiceProcess;
using MellaBex.Lib.csv;

namespace MellaBex.Lib.csv
{
    public class ProcessRecordConverter
    {
        public GlobalCsvRecord GetLineForService(ServiceRecord pr, string ip)
        {
            // Argument order follows the constructor: name, device, exe, parent group, interval.
            // So "Quavania_Linux" lands in ParentGroup, and the interval string lands in Interval.
            return new GlobalCsvRecord($"Service {pr.Name}", pr.DeviceName,
                $@"HTTPADV: http://127.0.0.1:8093/get?exeline=-ip  ""{ip}"" -type Servs_Util_fetch -name ""{pr.Name}""",
                $@"Quavania_Linux", $@"Interval:-1:TimeOut:500")
            {
                Selected = true
            };
        }
        /// <summary>
        /// Also passes User and Arguments. A null Arguments value interpolates as an empty quoted
        /// -args.
        /// </summary>
        public GlobalCsvRecord GetLineForProcess(ProcessRecord pr, string ip)
        {
            return new GlobalCsvRecord($"Process {pr.Name}", pr.DeviceName,
                $@"HTTPADV:http://127.0.0.1:8093/get?exeline=-ip ""{ip}"" -type Proc_Util_fetch -name ""{pr.Name}"" -user ""{pr.User}"" -args ""{pr.Arguments}""",
                $@"Quavania_Linux", $@"Interval:-1:TimeOut:500")
            {
                Selected = true
            };
        }

        /// <summary>
        /// Here -name carries the user, not a process name.
        /// </summary>
        public GlobalCsvRecord GetLineForFileList(FileListRecord pr, string ip)
        {
            return new GlobalCsvRecord($"Linux Open Files {pr.User}", pr.DeviceName,
                $@"HTTPADV:http://127.0.0.1:8093/get?exeline=-ip  ""{ip}"" -type openfile_get_fetch -name ""{pr.User}""",
                $@"Quavania_Linux", $@"Interval:-1:TimeOut:500")
            {
                Selected = true
            };
        }
    }
}
