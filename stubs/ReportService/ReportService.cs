// Stand-in for the report service (GenOutbound.Standard.service) that renders Crystal Reports
// templates and prints them; neither Crystal Reports nor the printers are here.
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SkiaSharp;

namespace GenOutbound.Standard.service
{
    /// <summary>
    /// Reports are written in a plain form: a PDF (or, for Excel, a workbook) holding the template's
    /// name and every table of the data sets, one row a record. Printing reports "not done". Merging
    /// PDFs and drawing bar codes do the real work.
    /// </summary>
    public class ReportService
    {
        public ReportResponse generateReport(ReportRequest request)
        {
            List<DataTable> tables = request.DataSet.Tables.Cast<DataTable>()
                .Concat(request.SubDataSet?.Tables.Cast<DataTable>() ?? Enumerable.Empty<DataTable>()).ToList();
            using (FileStream stream = new FileStream(request.ReportFilePath, FileMode.Create))
            {
                if (request.IsExcel)
                {
                    writeWorkbook(tables, stream);
                }
                else
                {
                    // Only the template's file name, without folder or extension, is used, as the
                    // PDF's title line: this stub never opens the Crystal Reports template, while
                    // the report service it stands in for renders that template.
                    writePdf(Path.GetFileNameWithoutExtension(request.CrystalReportTemplatePath), tables, stream);
                }
            }
            return new ReportResponse { ReportFilePath = request.ReportFilePath };
        }

        /// <summary>No printer is reachable from here: the print is not done.</summary>
        public bool printReport(string printerName, ReportRequest request)
        {
            return false;
        }

        /// <summary>The files merged in order into MergeFolderPath/MergeFileName, with "Page n of N" at each foot when asked.</summary>
        public MergeReportResponse mergePdfFiles(MergeReportRequest request)
        {
            Directory.CreateDirectory(request.MergeFolderPath);
            string mergedPath = Path.Combine(request.MergeFolderPath, request.MergeFileName);
            MemoryStream merged = new MemoryStream();
            Document document = new Document();
            PdfCopy copy = new PdfCopy(document, merged);
            document.Open();
            foreach (string file in request.Files)
            {
                PdfReader reader = new PdfReader(file);
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    copy.AddPage(copy.GetImportedPage(reader, i));
                }
                copy.FreeReader(reader);
                reader.Close();
            }
            document.Close();
            if (request.IsDisplayPageNbr)
            {
                PdfReader reader = new PdfReader(merged.ToArray());
                using FileStream output = new FileStream(mergedPath, FileMode.Create);
                PdfStamper stamper = new PdfStamper(reader, output);
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    ColumnText.ShowTextAligned(stamper.GetOverContent(i), Element.ALIGN_RIGHT, new Phrase("Page " + i + " of " + reader.NumberOfPages),
                        reader.GetPageSizeWithRotation(i).Width - 36, 20, 0);
                }
                stamper.Close();
                reader.Close();
            }
            else
            {
                File.WriteAllBytes(mergedPath, merged.ToArray());
            }
            return new MergeReportResponse { MergedFilepath = mergedPath };
        }

        /// <summary>
        /// The text as a PDF417 bar code PNG at barcodeImagePath: columns and rows fixed when both are
        /// given, modules 0.01 inch wide at imageResolution dots per inch, turned a quarter when
        /// ninetyDegrees is not 0.
        /// </summary>
        public string generateBarcode(string barcodeDataString, string barcodeImagePath, int imageResolution, int ninetyDegrees, int pdfColumns, int pdfRows)
        {
            BarcodePdf417 pdf417 = new BarcodePdf417();
            pdf417.SetText(barcodeDataString);
            if (pdfColumns > 0 && pdfRows > 0)
            {
                pdf417.Options = BarcodePdf417.PDF417_FIXED_RECTANGLE;
                pdf417.CodeColumns = pdfColumns;
                pdf417.CodeRows = pdfRows;
            }
            pdf417.PaintCode();
            int module = Math.Max(1, imageResolution / 100);
            int moduleHeight = (int)(module * pdf417.YHeight);
            int bytesPerRow = (pdf417.BitColumns + 7) / 8;
            savePng(pdf417.BitColumns * module, pdf417.CodeRows * moduleHeight, ninetyDegrees != 0, barcodeImagePath, (canvas, black) =>
            {
                for (int r = 0; r < pdf417.CodeRows; r++)
                {
                    for (int c = 0; c < pdf417.BitColumns; c++)
                    {
                        if ((pdf417.OutBits[r * bytesPerRow + c / 8] & (0x80 >> (c % 8))) != 0)
                        {
                            canvas.DrawRect(c * module, r * moduleHeight, module, moduleHeight, black);
                        }
                    }
                }
            });
            return barcodeImagePath;
        }

        /// <summary>
        /// The US ZIP (or ZIP+4) code as a POSTNET bar code PNG at barcodePath/barcodeName, drawn at
        /// 300 dpi: bars 0.02 inch wide every 0.045 inch, 0.125 inch tall or 0.05 inch short.
        /// </summary>
        public string generateAddressBarcode(string jurisdiction, string zipCode, string barcodePath, string barcodeName)
        {
            const int pitch = 14, barWidth = 6, tall = 38, low = 15;
            string fullPath = Path.Combine(barcodePath, barcodeName);
            byte[] bars = BarcodePostnet.GetBarsPostnet(new string(zipCode.Where(char.IsDigit).ToArray()));
            savePng(bars.Length * pitch, tall, false, fullPath, (canvas, black) =>
            {
                for (int i = 0; i < bars.Length; i++)
                {
                    int height = bars[i] == 1 ? tall : low;
                    canvas.DrawRect(i * pitch, tall - height, barWidth, height, black);
                }
            });
            return fullPath;
        }

        private static void writeWorkbook(List<DataTable> tables, Stream stream)
        {
            IWorkbook workbook = new XSSFWorkbook();
            foreach (DataTable table in tables)
            {
                ISheet sheet = workbook.CreateSheet(workbook.GetSheet(table.TableName) == null ? table.TableName : table.TableName + "_" + (workbook.NumberOfSheets + 1));
                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
                }
                for (int r = 0; r < table.Rows.Count; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        row.CreateCell(c).SetCellValue(Convert.ToString(table.Rows[r][c]));
                    }
                }
            }
            workbook.Write(stream, true);
        }

        private static void writePdf(string title, List<DataTable> tables, Stream stream)
        {
            Document document = new Document(PageSize.Letter);
            PdfWriter.GetInstance(document, stream);
            document.Open();
            document.Add(new Paragraph(title));
            foreach (DataTable table in tables)
            {
                PdfPTable pdfTable = new PdfPTable(table.Columns.Count) { WidthPercentage = 100, HeaderRows = 1, SpacingBefore = 10 };
                foreach (DataColumn column in table.Columns)
                {
                    pdfTable.AddCell(column.ColumnName);
                }
                foreach (DataRow row in table.Rows)
                {
                    foreach (object value in row.ItemArray)
                    {
                        pdfTable.AddCell(Convert.ToString(value));
                    }
                }
                document.Add(pdfTable);
            }
            document.Close();
        }

        private static void savePng(int width, int height, bool quarterTurn, string path, Action<SKCanvas, SKPaint> draw)
        {
            using SKBitmap bitmap = quarterTurn ? new SKBitmap(height, width) : new SKBitmap(width, height);
            using (SKCanvas canvas = new SKCanvas(bitmap))
            using (SKPaint black = new SKPaint { Color = SKColors.Black })
            {
                canvas.Clear(SKColors.White);
                if (quarterTurn)
                {
                    canvas.Translate(height, 0);
                    canvas.RotateDegrees(90);
                }
                draw(canvas, black);
            }
            using SKData png = bitmap.Encode(SKEncodedImageFormat.Png, 100);
            File.WriteAllBytes(path, png.ToArray());
        }
    }
}
