namespace Cyriren.Presentation.Platform.Modules.PrintPdf;

/// <summary>
/// Команда для печати PDF файла.
/// </summary>
internal class PrintPdfPrintModuleCommand : BaseModuleCommand
{
    public override ModuleId ModuleId => ModuleId.PrintPdf;
    public override ModuleCommandType Type => ModuleCommandType.Print;

    /// <param name="url">Url на PDF файл.</param>
    public PrintPdfPrintModuleCommand(string url)
    {
        Payload = new CommandPayload { Url = url };
    }

    private class CommandPayload
    {
        public required string Url { get; init; }
    }
}
