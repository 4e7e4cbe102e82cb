/*
 * Keeps static settings for the reader and launches its main window. DataFiles and DataNames each
 * hold sixteen entries, and each name matches the subject of the file at the same index.
 */
using System;
using System.Windows.Forms;

namespace XmlBookReader
{
    internal class XmlBookConfig
    {
        /// <summary>
        /// Paths are relative and use escaped backslashes as separators.
        /// </summary>
        public static string[] DataFiles = {
            "01-3_geom\\01-3_geom.xml",
            "01_math\\01_math.xml",
            "01_math2\\01_math2.xml",
            "02_ukr\\02_ukr.xml",
            "03_rus\\03_rus.xml",
            "04_phis\\phis.xml",
            "05_chem\\05_chem.xml",
            "06_bio\\bio.xml",
            "07_geo\\geo.xml",
            "08_hist\\hist.xml",

            "10_econom\\econom.xml",
            "10_nem\\10_nem.xml",
            "11_priroda\\11_priroda.xml",
            "12_obj\\obj.xml",
            "09_infor\\09_infor.xml",
            "15_en\\en.xml"
        };


        public static string[] DataNames = {
            "Геометрія. 7 - 11 клас",
            "Математика. 5-7 клас. Алгебра. 8-9 клас",
            "Алгебра. 10,11 клас",
            "Українська мова",
            "Русский язык",
            "Фізика",
            "Хімія",
            "Біологія",
            "Географія",
            "Історія України",

            "Економіка",
            "Німецька мова",
            "Природознавство",
            "ОБЖ",
            "Інформатика",
            "Англійська мова"
        };

        /// <summary>
        /// Template that wraps the %Items% token inside a list element.
        /// </summary>
        public static string Header = "<ul>%Items%</ul>";
    }


    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Must run before any window is created; true selects GDI+ text rendering.
            Application.SetCompatibleTextRenderingDefault(true);
            // Blocks in the message loop until this form closes.
            Application.Run(new XmlBookReader());
        }
    }
}
