/*
 * Sends each command-line path through the EventReceiver1 upload check and prints the refusal, or
 * adds an item to one in-memory library and runs the title workflow on it, printing the Title it
 * leaves. Only a path that exists as a file gets a vti_filesize entry.
 */
using System;
using System.IO;
using System.Workflow.Runtime;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using rwf_SetDocumentTitleToFilename;
using torvaLor.EventReceiver1;

// SharePoint's part: uploads each path to "Shared Documents" and starts the workflow on it.
public static class Program {
    public static void Main(string[] args) {
        SPWeb web = new SPWeb();
        SPList library = new SPList();
        web.Lists.Add(library);
        foreach (string path in args) {
            // Trimming a trailing slash keeps GetFileName from returning an empty name for a
            // folder path: "docs/" gives "docs".
            string name = Path.GetFileName(path.TrimEnd('/'));
            SPItemEventProperties properties = new SPItemEventProperties();
            properties.AfterUrl = "Shared Documents/" + name;
            if (File.Exists(path)) {
                properties.AfterProperties["vti_filesize"] = new FileInfo(path).Length;
            }
            new EventReceiver1().ItemAdding(properties);
            if (properties.Cancel) {
                Console.WriteLine(name + ": refused: " + properties.ErrorMessage);
                continue;
            }
            // Refused paths take no ID, so IDs run 1, 2, 3 over accepted uploads, and the workflow
            // finds the item again by this ID.
            SPListItem item = new SPListItem { ID = library.Items.Count + 1, ["FileLeafRef"] = name };
            library.Items.Add(item);
            SPWorkflowActivationProperties activation = new SPWorkflowActivationProperties { Web = web, List = library, Item = item };
            new WorkflowRuntime().RunWorkflow(new rwf_SetDocumentTitleToFilenameFT(), "OnWorkflowActivated", activation);
            Console.WriteLine(name + ": added, Title = " + item["Title"]);
        }
    }
}
