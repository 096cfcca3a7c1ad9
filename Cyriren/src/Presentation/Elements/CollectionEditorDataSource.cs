/*
 * Data source for a typed collection editor. It keeps a back-reference to the editor and installs
 * editor-specific grouping settings in its constructor. The new Data and Grouping properties only
 * cast the base values to their concrete types.
 */
namespace Cyriren.Presentation.Elements
{
    internal sealed class CollectionEditorDataSource<MODEL> : DataSource<MODEL>
         where MODEL : class
    {
        public CollectionEditorDataSource(CollectionEditor<MODEL> editor)
        {
            Editor = editor;
            base.Grouping = new CollectionEditorGroupingSourceSettings<MODEL>(this);
        }

        internal CollectionEditor<MODEL> Editor { get; private set; }

        /// <summary>
        /// The editor wraps its Items into this settings object; the cast throws
        /// InvalidCastException if base.Data holds another type.
        /// </summary>
        internal new DataSourceSettings<MODEL> Data { get { return (DataSourceSettings<MODEL>)base.Data; } }

        /// <summary>
        /// The constructor stored a CollectionEditorGroupingSourceSettings in base.Grouping, which
        /// is what this cast expects.
        /// </summary>
        internal new CollectionEditorGroupingSourceSettings<MODEL> Grouping { get { return (CollectionEditorGroupingSourceSettings<MODEL>)base.Grouping; } }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class CollectionEditorGroupingSourceSettings<MODEL> : GroupingSourceSettings<MODEL>
             where MODEL : class
    {
        public CollectionEditorGroupingSourceSettings(CollectionEditorDataSource<MODEL> dataSource) : base(dataSource)
        {
        }
    }
}
