/*
 * Fixed size ratios at which the document processor splitter can sit.
 */
namespace Cyriren.Presentation.Elements;

internal enum DocumentProcessorSplitterPosition
{
    OneToOne,

    OneToThree,

    ThreeToOne
}
