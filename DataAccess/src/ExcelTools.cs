using System.IO;
using Microsoft.Office.Interop.Excel;

namespace DataAccess
{
    /// <summary>
    /// Opens a template workbook, writes its first sheet and saves it as SavePath\SaveAsName.
    /// </summary>
    public class ExcelTools
    {
        public string SavePath;
        public string SaveAsName;
        public Worksheet ws;

        private Application app;
        private Workbook wb;
        private string FilePath;
        private string ExcelFile;

        public ExcelTools(string filePath)
        {
            FilePath = filePath;
            app = new Application();
            wb = app.Workbooks.Open(filePath);
            ws = (Worksheet)wb.Worksheets[1];
        }

        public void Write(int row, int col, string text)
        {
            ws.Cells[row, col] = text;
        }

        /// <summary>
        /// 存檔檔名: the template's extension is kept.
        /// </summary>
        public string GetExcelFile()
        {
            ExcelFile = Path.Combine(SavePath, SaveAsName + Path.GetExtension(FilePath));
            return ExcelFile;
        }

        public void Save()
        {
            Directory.CreateDirectory(SavePath);
            wb.SaveAs(ExcelFile);
            wb.Close(false);
            app.Quit();
        }
    }
}
