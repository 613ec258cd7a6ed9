/*
 * Tests the EventReceiver1 upload check and the title workflow. Upload fills event properties the
 * way Program does and calls ItemAdding directly. The workflow test builds a library of two items,
 * activates the workflow on the second, and checks that only that item gets a Title equal to its
 * file name.
 */
using System.Workflow.Runtime;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using rwf_SetDocumentTitleToFilename;
using torvaLor.EventReceiver1;
using Xunit;

public class JobTests {
    private static SPItemEventProperties Upload(string name, bool isFile) {
        SPItemEventProperties properties = new SPItemEventProperties();
        properties.AfterUrl = "Shared Documents/" + name;
        if (isFile) {
            // Any size works; leaving vti_filesize out is how these tests stand for a folder.
            properties.AfterProperties["vti_filesize"] = 10L;
        }
        new EventReceiver1().ItemAdding(properties);
        return properties;
    }

    [Fact]
    public void UploadCheckRefusesOtherExtensionsButNotFolders() {
        SPItemEventProperties refused = Upload("notes.txt", true);
        Assert.Equal("You are only allowed to upload files with one of the following extensions: pdf,doc,docx,xls,xlsx,ppt,pptx,vdx,vsd and vsdx.", refused.ErrorMessage);
        Assert.Equal(SPEventReceiverStatus.CancelWithError, refused.Status);
        Assert.True(refused.Cancel);
        Assert.False(Upload("Report.PDF", true).Cancel);
        // The name ends in "pdf", but its extension is xpdf, so it is refused.
        Assert.True(Upload("scan.xpdf", true).Cancel);
        Assert.False(Upload("Archive", false).Cancel);
    }

    [Fact]
    public void TitleWorkflowSetsTheTitleOfItsItemOnly() {
        SPWeb web = new SPWeb();
        SPList library = new SPList();
        web.Lists.Add(library);
        SPListItem first = new SPListItem { ID = 1, ["FileLeafRef"] = "minutes.doc" };
        SPListItem second = new SPListItem { ID = 2, ["FileLeafRef"] = "Budget 2026.xlsx" };
        library.Items.Add(first);
        library.Items.Add(second);
        SPWorkflowActivationProperties activation = new SPWorkflowActivationProperties { Web = web, List = library, Item = second };
        new WorkflowRuntime().RunWorkflow(new rwf_SetDocumentTitleToFilenameFT(), "OnWorkflowActivated", activation);
        Assert.Equal("Budget 2026.xlsx", second["Title"]);
        // The first item keeps no Title, so the workflow picked its item by the activated ID and
        // not by its place in the list.
        Assert.Null(first["Title"]);
    }
}
