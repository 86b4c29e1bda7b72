/*
 * Holds an imported spreadsheet's name and its contents as a DataTable.
 */
using System.Data;

namespace Eltaria.DataObject.Excel
{
    public class ExcelImportResultSdo
    {
        public string Name { get; set; }

        public DataTable Data { get; set; }
    }
}
