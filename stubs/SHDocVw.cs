// Stand-in for IE's interop (SHDocVw): the two command enums ExcelForm passes to ExecWB, at
// their Windows values.
namespace SHDocVw
{
    public enum OLECMDID
    {
        OLECMDID_HIDETOOLBARS = 24
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DONTPROMPTUSER = 2
    }
}
