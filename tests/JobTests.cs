using Microsoft.SharePoint;
using torvaLor.EventReceiver1;
using Xunit;

public class JobTests {
    private static SPItemEventProperties Upload(string name, bool isFile) {
        SPItemEventProperties properties = new SPItemEventProperties();
        properties.AfterUrl = "Shared Documents/" + name;
        if (isFile) {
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
        Assert.True(Upload("scan.xpdf", true).Cancel);
        Assert.False(Upload("Archive", false).Cancel);
    }
}
