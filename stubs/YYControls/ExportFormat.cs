// Stand-in for YYControls' ExportFormat: OmitMarks drops the HTML marks from cell text, NoTitle the header row.
using System;

namespace YYControls
{
    [Flags]
    public enum ExportFormat { OmitMarks = 1, NoTitle = 2 }
}
