using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Utilities;

namespace torvaLor.EventReceiver1
{
    /// <summary>
    /// List Item Events
    /// </summary>
    public class EventReceiver1 : SPItemEventReceiver
    {
        /// <summary>
        /// An item is being added.
        /// </summary>
        public override void ItemAdding(SPItemEventProperties properties)
        {
            base.ItemAdding(properties);

            // Matching is case-sensitive and checks only the trailing letters, so "report.PDF" is
            // refused. Items with no vti_filesize, such as folders, are never cancelled.
            if (!(properties.AfterUrl.EndsWith("pdf") || properties.AfterUrl.EndsWith("doc") ||
                properties.AfterUrl.EndsWith("docx") || properties.AfterUrl.EndsWith("xls") ||
                properties.AfterUrl.EndsWith("xlsx") || properties.AfterUrl.EndsWith("ppt") ||
                properties.AfterUrl.EndsWith("pptx") || properties.AfterUrl.EndsWith("vdx") ||
                properties.AfterUrl.EndsWith("vsd") || properties.AfterUrl.EndsWith("vsdx")) &&
                properties.AfterProperties["vti_filesize"] != null)
            {
                properties.ErrorMessage = "You are only allowed to upload files with one of the following extensions: pdf,doc,docx,xls,xlsx,ppt,pptx,vdx,vsd and vsdx.";
                // CancelWithError stops the upload and shows the ErrorMessage set above to the
                // user, so that message must be set before this.
                properties.Status = SPEventReceiverStatus.CancelWithError;
                properties.Cancel = true;
            }

        }
    }
}
