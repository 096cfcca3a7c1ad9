/*
 * Tells whether closing a page needs the user's confirmation and with what message. NotRequired is
 * the default struct, with IsRequired false and a null Message. Required rejects null, empty and
 * whitespace-only text, and it is the only way to get IsRequired true, so a required confirmation
 * carries a non-blank message.
 */
using System;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Контракт страницы в слое представлений при подтверждении закрытия.
/// </summary>
public readonly struct PageCloseConfirmation
{
    public static PageCloseConfirmation NotRequired { get; } = new();

    /// <summary>
    /// Пустой текст запрещён.
    /// </summary>
    public static PageCloseConfirmation Required(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
        {
            throw new ArgumentException("Текст подтверждения закрытия страницы не может быть пустым.", nameof(message));
        }

        return new PageCloseConfirmation(message);
    }

    private PageCloseConfirmation(string message)
    {
        IsRequired = true;
        Message = message;
    }

    public bool IsRequired { get; }
    public string? Message { get; }
}
