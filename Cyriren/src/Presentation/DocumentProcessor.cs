/*
 * Opens documents in a viewer, modifier or merger page. Each public entry point creates a fresh
 * settings object and lets the caller's setup action fill it. It then checks the required
 * documents and resolves each DocumentSettings to an IDocument through the private Load overloads
 * before opening the page. Each LoadDocumentFrom* helper fills one source, and Load tries path,
 * stream, buffer and attachment in that order. Modify and Merge need a save delegate; when none is
 * set and the first document came from a path, they build one that writes the bytes back to that
 * path.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation
{
    public static class DocumentProcessor
    {
        /// <summary>
        /// The first registered documents service that accepts the file extension loads the file;
        /// with no such service it throws NotSupportedException.
        /// </summary>
        private static async Task<IDocument> Load(string path)
        {
            // Path.GetExtension keeps the leading dot, so "C:\docs\a.pdf" gives ".pdf", and that
            // is the value each service's IsSupportExtention receives.
            var ext = Path.GetExtension(path);
            // Services are tried in the order GetAllInstances returns them, so when two services
            // accept the same extension the earlier one loads the file.
            var service = Service<IDocumentsService>.GetAllInstances().FirstOrDefault(x => x.IsSupportExtention(ext));
            if (service == null)
                throw new NotSupportedException($"Нет сервиса документов для расширения '{ext}'");
            return await service.Load(path);
        }

        /// <summary>
        /// Same lookup as the path overload, but keyed on fileName because a stream carries no
        /// extension; the stream is passed on and not disposed here, so it stays the caller's.
        /// </summary>
        private static async Task<IDocument> Load(Stream stream, string fileName)
        {
            var ext = Path.GetExtension(fileName);
            var service = Service<IDocumentsService>.GetAllInstances().FirstOrDefault(x => x.IsSupportExtention(ext));
            if (service == null)
                throw new NotSupportedException($"Нет сервиса документов для расширения '{ext}'");
            return await service.Load(stream, fileName);
        }

        /// <summary>
        /// Sources are checked in fixed priority: path, stream, buffer, then attachment. The first
        /// non-null one is used and the rest are ignored, and a DocumentSettings with no source
        /// throws NotSupportedException.
        /// </summary>
        private static async Task<IDocument> Load(DocumentProcessorSettings.DocumentSettings settings)
        {
            if (settings.Path != null)
                return await Load(settings.Path);
            if (settings.Stream != null)
                return await Load(settings.Stream, settings.FileName);
            if (settings.Buffer != null)
            {
                // The MemoryStream is disposed as soon as the awaited load finishes, so a service
                // must read what it needs during Load and not keep the stream.
                using (var stream = new MemoryStream(settings.Buffer))
                {
                    return await Load(stream, settings.FileName);
                }
            }
            if (settings.Attachment != null)
            {
                // The attachment is downloaded fully into memory, then loaded like a buffer under
                // the settings' FileName, which LoadDocumentFromAttachment copied from the
                // attachment.
                var buffer = await Attachment.Download(settings.Attachment);
                using (var stream = new MemoryStream(buffer))
                {
                    return await Load(stream, settings.FileName);
                }
                
            }
            throw new NotSupportedException();
        }

        public static async Task Preview(Action<DocumentProcessorPreviewSettings> setup)
        {
            var settings = new DocumentProcessorPreviewSettings();
            // The setup action runs before validation, so it must assign Document, normally with a
            // LoadDocumentFrom* helper; otherwise ArgumentNullException is thrown before anything
            // is loaded.
            setup(settings);
            if (settings.Document == null)
                throw new ArgumentNullException(nameof(settings.Document));
            IDocument document = await Load(settings.Document);
            // The second document is optional and is loaded only after the first succeeds; a
            // failure in either load stops the page from opening.
            IDocument second = settings.SecondDocument != null ? await Load(settings.SecondDocument) : null;
            // The title prefers Title, then the loaded document's Name, then the settings'
            // FileName; for example, with no Title and a null Name, a file loaded from
            // "C:\docs\a.pdf" shows "a.pdf".
            new DocumentViewerPage(document, second)
            {
                AllowRotatePages = settings.AllowRotatePages,
                ToolBar = { DocumentName = { Text = settings.Title ?? document.Name ?? settings.Document.FileName } }
            }.Open();
        }

        public static async Task Modify(Action<DocumentProcessorModifySettings> setup)
        {
            var settings = new DocumentProcessorModifySettings();
            setup(settings);
            if (settings.Document == null)
                throw new ArgumentNullException(nameof(settings.Document));
            // Loading happens before the save delegate is checked, so a missing SaveDelegate on a
            // non-path source is reported only after the document has loaded.
            var document = await Load(settings.Document);
            var saveDelegate = settings.SaveDelegate;
            // Without a delegate, only a document loaded from a path has somewhere to be saved;
            // stream, buffer and attachment sources require SaveDelegate.
            if (saveDelegate == null)
            {
                if (settings.Document.Path != null)
                {
                    // The lambda captures this local string, not the settings object, so later
                    // changes to settings do not move the save target.
                    string path = settings.Document.Path;
                    saveDelegate = buffer => Service<IFileSystemService>.GetInstance().WriteFile(path, buffer);
                }
                else
                {
                    throw new ArgumentNullException(nameof(settings.SaveDelegate));
                }
            }
            new DocumentModifierPage(document)
            {
                SaveDelegate = saveDelegate,
                ToolBar = { DocumentName = { Text = settings.Title ?? document.Name ?? settings.Document.FileName } }
            }.Open();
        }

        public static async Task Merge(Action<DocumentProcessorMergeSettings> setup)
        {
            var settings = new DocumentProcessorMergeSettings();
            setup(settings);
            if (settings.Document == null)
                throw new ArgumentNullException(nameof(settings.Document));
            // Unlike Preview, Merge requires both documents.
            if (settings.SecondDocument == null)
                throw new ArgumentNullException(nameof(settings.SecondDocument));
            var document = await Load(settings.Document);
            var second = await Load(settings.SecondDocument);
            var saveDelegate = settings.SaveDelegate;
            if (saveDelegate == null)
            {
                // The default save target is the first document's path; the second document's
                // path, if any, is never used for saving.
                if (settings.Document.Path != null)
                {
                    string path = settings.Document.Path;
                    saveDelegate = buffer => Service<IFileSystemService>.GetInstance().WriteFile(path, buffer);
                }
                else
                {
                    throw new ArgumentNullException(nameof(settings.SaveDelegate));
                }
            }
            new DocumentMergerPage(document, second)
            {
                SaveDelegate = saveDelegate,
                ToolBar = { DocumentName = { Text = settings.Title ?? document.Name ?? settings.Document.FileName } }
            }.Open();
        }


        /// <summary>
        /// Its constructor is internal, so code outside the assembly gets instances only through
        /// the Preview, Modify and Merge setup actions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract class DocumentProcessorSettings
        {
            internal DocumentProcessorSettings()
            {

            }

            public string Title { get; set; }

            public DocumentSettings Document { get; set; }

            /// <summary>
            /// The LoadDocumentFrom* helpers build a DocumentSettings but do not assign it; the
            /// caller stores the result, e.g. s.Document = s.LoadDocumentFromFile(path). FileName
            /// keeps only the name part of the path.
            /// </summary>
            public DocumentSettings LoadDocumentFromFile(string path)
            {
                if (path == null)
                    throw new ArgumentNullException(nameof(path));
                return new DocumentSettings
                {
                    Path = path,
                    FileName = System.IO.Path.GetFileName(path)
                };
            }

            public DocumentSettings LoadDocumentFromStream(System.IO.Stream stream, string fileName)
            {
                if (stream == null)
                    throw new ArgumentNullException(nameof(stream));
                // A null fileName falls back to a fixed default name with no extension, so service
                // lookup then depends on which service accepts a missing extension.
                return new DocumentSettings
                {
                    Stream = stream,
                    FileName = fileName ?? "Документ без имени"
                };
            }

            public DocumentSettings LoadDocumentFromBuffer(byte[] buffer, string fileName)
            {
                if (buffer == null)
                    throw new ArgumentNullException(nameof(buffer));
                return new DocumentSettings
                {
                    Buffer = buffer,
                    FileName = fileName ?? "Документ без имени"
                };
            }

            public DocumentSettings LoadDocumentFromAttachment(Attachment attachment)
            {
                if (attachment == null)
                    throw new ArgumentNullException(nameof(attachment));
                return new DocumentSettings
                {
                    Attachment = attachment,
                    FileName = attachment.FileName
                };
            }

            /// <summary>
            /// Its setters are internal, so outside the assembly the LoadDocumentFrom* helpers are
            /// the only way to fill it.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public class DocumentSettings
            {
                internal DocumentSettings()
                {
                }

                /// <summary>
                /// For stream, buffer and attachment sources this name picks the documents service
                /// by its extension; it is also the last fallback for the page title.
                /// </summary>
                public string FileName { get; internal set; }

                internal string Path { get; set; }

                internal Stream Stream { get; set; }

                internal byte[] Buffer { get; set; }

                internal Attachment Attachment { get; set; }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public class DocumentProcessorPreviewSettings : DocumentProcessorSettings
        {
            internal DocumentProcessorPreviewSettings()
            {
            }

            /// <summary>
            /// Optional; when set, Preview loads it and passes it to the viewer page with Document.
            /// </summary>
            public DocumentSettings SecondDocument { get; set; }

            public bool AllowRotatePages { get; set; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public class DocumentProcessorModifySettings : DocumentProcessorSettings
        {
            internal DocumentProcessorModifySettings()
            {
            }

            /// <summary>
            /// When null, Modify writes to the original path if the document was loaded from one,
            /// and throws otherwise.
            /// </summary>
            public Func<byte[], Task> SaveDelegate { get; set; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public class DocumentProcessorMergeSettings : DocumentProcessorSettings
        {
            internal DocumentProcessorMergeSettings()
            {
            }

            public DocumentSettings SecondDocument { get; set; }

            /// <summary>
            /// When null, Merge writes to the first document's path, if it has one.
            /// </summary>
            public Func<byte[], Task> SaveDelegate { get; set; }
        }
    }
}
