using System;
using System.IO;
using Microsoft.SharePoint;
using torvaLor.EventReceiver1;

/// <summary>
/// Does SharePoint's part of an upload to the library "Shared Documents" for each path given.
/// </summary>
public static class Program {
    public static void Main(string[] args) {
        foreach (string path in args) {
            string name = Path.GetFileName(path.TrimEnd('/'));
            SPItemEventProperties properties = new SPItemEventProperties();
            properties.AfterUrl = "Shared Documents/" + name;
            if (File.Exists(path)) {
                properties.AfterProperties["vti_filesize"] = new FileInfo(path).Length;
            }
            new EventReceiver1().ItemAdding(properties);
            if (properties.Cancel) {
                Console.WriteLine(name + ": refused: " + properties.ErrorMessage);
            } else {
                Console.WriteLine(name + ": added");
            }
        }
    }
}
