/*
 * Runs pdftotext on a PDF, optionally with a user password, and returns its text, or null when the
 * tool fails. NewFolder gives each test a new, empty temp folder, so no two builds share files.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>Reads a PDF's text with poppler's pdftotext; null when it can't be opened (a wrong password, say).</summary>
static class Pdf
{
    public static string Text(string path, string password = null)
    {
        // -upw gives the user password, -layout keeps each printed line together, and "-" sends
        // the text to standard output.
        var info = new ProcessStartInfo("pdftotext", (password == null ? "" : "-upw \"" + password + "\" ") + "-layout \"" + path + "\" -")
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        using (var process = Process.Start(info))
        {
            var text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // Runs of spaces and tabs become a single space, so an assertion such as "Grand Total
            // : 250.00" matches whatever padding the layout used.
            return process.ExitCode == 0 ? Regex.Replace(text, "[ \t]+", " ") : null;
        }
    }

    public static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }
}
