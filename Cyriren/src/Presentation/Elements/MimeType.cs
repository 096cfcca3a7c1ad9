using System;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Enum of available file formats
    /// </summary>
    [Flags]
    public enum MimeType
    {
        //Words
        DocumentWord = 1,
        DocumentExcel = 2,
        DocumentPDF = 4,
        DocumentDJVU = 8,

        /// <summary>
        /// Sums act as bitwise OR because each member is a distinct single bit, so Document equals
        /// 15.
        /// </summary>
        Document = DocumentWord + DocumentExcel + DocumentPDF + DocumentDJVU,

        //Images
        ImagePNG = 32,
        ImageJPG = 64,
        ImageTIFF = 128,
        ImageBMP = 256,
        ImageGIF = 512,

        /// <summary>
        /// Image equals 992, covering bits 5 through 9; the value 16 is left unassigned.
        /// </summary>
        Image = ImagePNG + ImageJPG + ImageTIFF + ImageBMP + ImageGIF,

        //Drawing
        Drawing = 1024,

        //Xml
        Xml = 2048,

        // "файлы проекта v56.2 (*.spv56)" - осторожно! не совершенное решение!
        CustomFile = 32768,

        /// <summary>
        /// Equals 2^29 - 1, setting every bit below 2^29, so it includes CustomFile.
        /// </summary>
        Any = 536870911
    }
}
