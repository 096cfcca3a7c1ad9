/*
 * Opens documents for preview, modification or merging. Each entry point creates a settings
 * object, lets the caller fill it through a setup callback, and checks that the required documents
 * are set. It then loads each document through the first registered document service that supports
 * its extension, and opens the matching viewer, modifier or merger page. A document source can be
 * a file path, stream, byte buffer or attachment. Modify and Merge take a save delegate, or fall
 * back to writing back to the first document's path.
 */
using Cyriren.Presentation.Elements;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Services
{
    public static class DocumentProcessor
    {
        #region Классы
        /// <summary>
        /// The internal constructors mean callers only receive instances through the setup
        /// callbacks of the entry points below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract class DocumentProcessorSettings
        {
            internal DocumentProcessorSettings() { }

            public string Title { get; set; } = null!;

            public DocumentSettings Document { get; set; } = null!;

            /// <summary>
            /// Each LoadDocumentFrom method only describes a source; nothing is read until an entry
            /// point loads it.
            /// </summary>
            public DocumentSettings LoadDocumentFromFile(string path)
            {
                if (path is null) throw new ArgumentNullException(nameof(path));
                return new DocumentSettings
                {
                    Path = path,
                    FileName = System.IO.Path.GetFileName(path),
                };
            }

            /// <summary>
            /// A null file name falls back to a default name without an extension, so the service
            /// lookup gets an empty extension.
            /// </summary>
            public DocumentSettings LoadDocumentFromStream(Stream stream, string fileName)
            {
                if (stream is null) throw new ArgumentNullException(nameof(stream));
                return new DocumentSettings
                {
                    Stream = stream,
                    FileName = fileName ?? "Документ без имени",
                };
            }
            public DocumentSettings LoadDocumentFromBuffer(byte[] buffer, string fileName)
            {
                if (buffer is null) throw new ArgumentNullException(nameof(buffer));
                return new DocumentSettings
                {
                    Buffer = buffer,
                    FileName = fileName ?? "Документ без имени",
                };
            }
            public DocumentSettings LoadDocumentFromAttachment(Attachment attachment)
            {
                if (attachment is null) throw new ArgumentNullException(nameof(attachment));

                // A display name replaces the file name but keeps its extension. For example,
                // DisplayName Report with FileName a.pdf gives Report.pdf.
                string fileName = attachment.FileName;
                if (attachment.DisplayName != null)
                    fileName = attachment.DisplayName + System.IO.Path.GetExtension(fileName);
                return new DocumentSettings
                {
                    Attachment = attachment,
                    FileName = fileName,
                };
            }

            /// <summary>
            /// The LoadDocumentFrom methods set exactly one source property. For stream, buffer and
            /// attachment sources, FileName also supplies the extension used to pick a service.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public class DocumentSettings
            {
                internal DocumentSettings() { }

                public string FileName { get; internal set; } = null!;
                internal string Path { get; set; } = null!;
                internal Stream Stream { get; set; } = null!;
                internal byte[] Buffer { get; set; } = null!;
                internal Attachment Attachment { get; set; } = null!;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public class DocumentProcessorPreviewSettings : DocumentProcessorSettings
        {
            internal DocumentProcessorPreviewSettings() { }

            public DocumentSettings SecondDocument { get; set; } = null!;

            public bool AllowRotatePages { get; set; }
        }
        #endregion

        #region Методы

        /// <summary>
        /// Throws NotSupportedException when no registered service accepts the extension.
        /// </summary>
        private static async Task<IDocument> Load(string path, bool modifyMode)
        {
            var ext = System.IO.Path.GetExtension(path);
            // The first service in registration order that accepts the extension wins. modifyMode
            // is passed so that support can differ between viewing and editing.
            var service = Service<IDocumentsService>.GetAllInstances().FirstOrDefault(x => x.IsSupportExtention(ext, modifyMode));
            if (service is null)
                throw new NotSupportedException($"Нет сервиса документов для расширения '{ext}'");
            return await service.Load(path);
        }
        private static async Task<IDocument> Load(Stream stream, string fileName, bool modifyMode)
        {
            var ext = System.IO.Path.GetExtension(fileName);
            var service = Service<IDocumentsService>.GetAllInstances().FirstOrDefault(x => x.IsSupportExtention(ext, modifyMode));
            if (service is null)
                throw new NotSupportedException($"Нет сервиса документов для расширения '{ext}'");
            return await service.Load(stream, fileName);
        }
        private static async Task<IDocument> Load(DocumentProcessorSettings.DocumentSettings settings, bool modifyMode)
        {
            // Sources are checked in the order path, stream, buffer, attachment. A settings object
            // with none of them set throws NotSupportedException.
            if (settings.Path != null)
            {
                return await Load(settings.Path, modifyMode);
            }
            else if (settings.Stream != null)
            {
                return await Load(settings.Stream, settings.FileName, modifyMode);
            }
            else if (settings.Buffer != null)
            {
                // The memory stream is disposed only after the awaited service Load returns,
                // because the using declaration spans the rest of this block.
                using var stream = new MemoryStream(settings.Buffer);
                return await Load(stream, settings.FileName, modifyMode);
            }
            else if (settings.Attachment != null)
            {
                // The attachment is downloaded in full and then loaded from memory like a buffer.
                var bytes = await Attachment.Download(settings.Attachment);
                using var stream = new MemoryStream(bytes);
                return await Load(stream, settings.FileName, modifyMode);
            }
            else
                throw new NotSupportedException();
        }

        public static async Task Preview(Action<DocumentProcessorPreviewSettings> setup)
        {
            var settings = new DocumentProcessorPreviewSettings();
            setup(settings);

            // A missing Document throws before anything is loaded.
            if (settings.Document == null)
                throw new ArgumentNullException("Document");


            var document = await Load(settings.Document, false);
            // The second document is optional, and both documents are loaded for viewing only.
            var document2 = settings.SecondDocument == null ? null : await Load(settings.SecondDocument, false);

            new DocumentViewerPage(document, document2)
            {
                // The title falls back from Title to the loaded document's name, and then to the
                // source file name.
                AllowRotatePages = settings.AllowRotatePages,
                ToolBar = { DocumentName = { Text = settings.Title ?? document.Name ?? settings.Document.FileName } },
            }.Open();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class DocumentProcessorModifySettings : DocumentProcessorSettings
        {
            internal DocumentProcessorModifySettings() { }
            public Func<byte[], Task> SaveDelegate { get; set; } = null!;
        }
        public static async Task Modify(Action<DocumentProcessorModifySettings> setup)
        {
            var settings = new DocumentProcessorModifySettings();
            setup(settings);

            if (settings.Document == null)
                throw new ArgumentNullException("Document");

            var document = await Load(settings.Document, true);

            var saveDelegate = settings.SaveDelegate;
            // Without a save delegate, only a path-based document can be saved, by writing the
            // bytes back to that path. Any other source throws here, after the document has
            // already been loaded.
            if (saveDelegate == null)
            {
                if (settings.Document.Path != null)
                {
                    var path = settings.Document.Path;
                    // The path is copied into a local, so the lambda captures the string rather
                    // than the settings object.
                    saveDelegate = new Func<byte[], Task>((buffer) => Service<IFileSystemService>.GetInstance().WriteFile(path, buffer));
                }
                else
                {
                    throw new ArgumentNullException("SaveDelegate");
                }
            }
            new DocumentModifierPage(document)
            {
                SaveDelegate = saveDelegate,
                ToolBar = { DocumentName = { Text = settings.Title ?? document.Name ?? settings.Document.FileName } },
            }.Open();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public class DocumentProcessorMergeSettings : DocumentProcessorSettings
        {
            internal DocumentProcessorMergeSettings() { }

            public DocumentSettings SecondDocument { get; set; } = null!;

            public Func<byte[], Task> SaveDelegate { get; set; } = null!;
        }
        public static async Task Merge(Action<DocumentProcessorMergeSettings> setup)
        {

            var settings = new DocumentProcessorMergeSettings();
            setup(settings);

            if (settings.Document == null)
                throw new ArgumentNullException("Document");

            // Both documents are required, and both are loaded in modify mode before the save
            // delegate is checked.
            if (settings.SecondDocument == null)
                throw new ArgumentNullException("SecondDocument");

            var document = await Load(settings.Document, true);
            var document2 = await Load(settings.SecondDocument, true);

            var saveDelegate = settings.SaveDelegate;
            if (saveDelegate is null)
            {
                if (settings.Document.Path != null)
                {
                    var path = settings.Document.Path;
                    // The default save writes to the first document's path only; the second
                    // document has no save target of its own.
                    saveDelegate = new Func<byte[], Task>((buffer) => Service<IFileSystemService>.GetInstance().WriteFile(path, buffer));
                }
                else
                {
                    throw new ArgumentNullException("SaveDelegate");
                }
            }
            new DocumentMergerPage(document, document2)
            {
                SaveDelegate = saveDelegate,
                ToolBar = { DocumentName = { Text = settings.Title ?? document.Name ?? settings.Document.FileName } },
            }.Open();
        }
        #endregion
    }
}
