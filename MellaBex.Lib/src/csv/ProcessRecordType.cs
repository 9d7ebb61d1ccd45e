/*
 * Labels records as processes, services or file lists, numbered zero to two.
 */
using FileHelpers;

namespace MellaBex.Lib.csv
{
    public enum ProcessRecordType
    {
        Process = 0,
        Service = 1,
        FileList = 2
    }
}
