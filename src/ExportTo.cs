/*
 * Exports a DataGridView to an .xls file through Excel COM interop. Excel asks for a path with a
 * save dialog and then hands it to ExportForDataGridview. That method starts a hidden Excel
 * instance and creates a one-sheet workbook. It writes the column headers to row 1 and then each
 * grid row below it, one array assignment per row, and saves a copy to the chosen path. Excel is
 * quit in a finally block, so it is closed whether or not the export succeeds.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;


namespace SOLROTIA
{  ///<summary>  
    ///导出到EXCEL  
    ///</summary>  
    class ExportTo
    {
        /// <summary>  
        /// DataGridView导出到Excel  
        /// </summary>  
        /// <param name="dataGridView1">DataGridView</param>  
        public static void Excel(DataGridView dataGridView1)
        {

            SaveFileDialog fdlg = new SaveFileDialog();
            fdlg.DefaultExt = "xls";
            fdlg.Filter = "Excel文件|*.xls";
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // The boolean result of the export is not used here; exceptions from it reach the
                // caller of Excel.
                if (fdlg.FileName != "")
                    ExportForDataGridview(dataGridView1, fdlg.FileName, false);
            }


        }

        /// <summary>
        /// 导出DataGridView的内容到EXCLE
        /// </summary>
        /// <param name="gridView">DataGridView</param>
        /// <param name="fileName">文件名</param>
        /// <param name="isShowExcle">是否显示Excle</param>
        /// <returns>操作是否成功</returns>
        public static bool ExportForDataGridview(DataGridView gridView, string fileName, bool isShowExcle)
        {
            //实例化Excel.ApplicationClass对象  
            Excel.ApplicationClass excelApp = new Excel.ApplicationClass();
            // The try has no catch, so COM or cell errors propagate out while the finally block
            // still quits Excel.
            try
            {
                //为空验证  
                if (excelApp == null)
                {
                    return false;
                }
                //设置EXCEL是否可见  
                excelApp.Visible = isShowExcle;
                //在指定的EXCEL文件中新建一个Excel.WorkbookClass对象  
                Excel.Workbooks workbooks = excelApp.Workbooks;
                // xlWBATWorksheet creates a workbook holding a single worksheet, which get_Item(1)
                // (1-based) then fetches.
                Excel.Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
                //在EXCEL文件中获取Excel.WorksheetClass对象  
                Excel.Sheets sheets = workbook.Worksheets;
                Excel.Worksheet sheet = (Excel.Worksheet)sheets.get_Item(1);
                //为空验证  
                if (sheet == null)
                {
                    return false;
                }
                //定义EXCEL文件中单元格的范围.  
                string rangeStr = "";
                char tChar1, tChar2;
                // Turns the column count into the last column's letters: with 3 columns, tChar2 is
                // 65+2 = 'C'; with 28, tChar1 is 64+27/26 = 'A' and tChar2 is 65+27%26 = 'B',
                // giving "AB".
                tChar1 = (char)(64 + ((gridView.ColumnCount - 1) / 26));
                tChar2 = (char)(65 + ((gridView.ColumnCount - 1) % 26));
                if (gridView.ColumnCount <= 26)
                {
                    rangeStr = tChar2.ToString();
                }
                else
                {
                    rangeStr = tChar1.ToString() + tChar2.ToString();
                }
                //定义Excel.WorksheetClass对象drg中的范围为A1:ABC1(例如)  
                string rangeStrType = rangeStr + "1";
                // get_Range takes the two corners in either order, so ("C1", "A1") is the header
                // strip A1:C1.
                Excel.Range rangeTitle = sheet.get_Range(rangeStrType, "A1");

                //以数组的形式存储表头列  
                string[] Datatitle = new string[gridView.ColumnCount];
                for (int j = 0; j < gridView.ColumnCount; j++)
                {
                    Datatitle[j] = gridView.Columns[j].HeaderText;
                }
                //将数据传递到对象中变成EXCEL的标题列  
                rangeTitle.Value2 = Datatitle;

                // One buffer is reused for every row; each pass of the inner loop overwrites all
                // of its slots before it is written out.
                object[] DataLine = new object[gridView.Columns.Count];
                //将列添加到Excel对象并形成记录行  
                for (int i = 0; i < gridView.RowCount - 1; i++)
                {
                    for (int j = 0; j < gridView.Columns.Count; j++)
                    {
                        if (gridView[j, i].ValueType == typeof(DateTime))
                        {
                            // Date cells are written as their ToString text, so Excel receives a
                            // string, not a date value.
                            DataLine[j] = gridView[j, i].Value.ToString();
                        }
                        else
                        {
                            DataLine[j] = gridView[j, i].Value;
                        }
                    }
                    //定义一个Range[i]的范围：  
                    string rangeLine = rangeStr + (i + 2).ToString();
                    string rangeLineStart = "A" + (i + 2).ToString();
                    Excel.Range rangeRowValue = sheet.get_Range(rangeLine, rangeLineStart);
                    rangeRowValue.Value2 = DataLine;
                }
                workbook.SaveCopyAs(fileName);
                // SaveCopyAs writes the file without renaming the workbook; marking it saved keeps
                // Quit from raising a save prompt.
                workbook.Saved = true;
            }
            finally
            {
                //释放资源  
                excelApp.UserControl = false;
                excelApp.Quit();
            }
            //成功  
            return true;
        }
    }

}
