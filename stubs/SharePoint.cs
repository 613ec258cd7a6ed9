// Stand-in for SharePoint Server's object model, which does not run here: an item event's
// properties, and the workflow activities that the workflow in this project uses.
using System.Collections;
using System.Collections.Generic;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace Microsoft.SharePoint {
    public enum SPEventReceiverStatus {
        Continue,
        CancelWithError
    }

    public class SPItemEventProperties {
        public string AfterUrl { get; set; }
        public Hashtable AfterProperties { get; } = new Hashtable();
        public string ErrorMessage { get; set; }
        public SPEventReceiverStatus Status { get; set; }
        public bool Cancel { get; set; }
    }

    public class SPItemEventReceiver {
        public virtual void ItemAdding(SPItemEventProperties properties) {
        }
    }
}

// The receiver names these two namespaces but takes no type from them; a using needs one.
namespace Microsoft.SharePoint.Security {
    internal class Placeholder {
    }
}

namespace Microsoft.SharePoint.Utilities {
    internal class Placeholder {
    }
}

namespace Microsoft.SharePoint.Workflow {
    public class SPWorkflowActivationProperties {
    }
}

namespace Microsoft.SharePoint.WorkflowActions {
    public class WorkflowDataField {
        public string Name { get; set; }
        public string Type { get; set; }
    }

    public class RootWorkflowActivityWithData : SequenceActivity {
        public List<WorkflowDataField> WorkflowFields { get; } = new List<WorkflowDataField>();
    }

    public class OnWorkflowActivated : HandleExternalEventActivity {
        public static readonly DependencyProperty WorkflowPropertiesProperty = new DependencyProperty();
    }

    public class ApplyActivation : Activity {
        public static readonly DependencyProperty __WorkflowPropertiesProperty = new DependencyProperty();
        public static readonly DependencyProperty __ContextProperty = new DependencyProperty();
    }

    public class CoerceActivity : Activity {
        public static readonly DependencyProperty __ContextProperty = new DependencyProperty();
        public static readonly DependencyProperty ValueProperty = new DependencyProperty();

        public string CoercionFunction { get; set; }
        public object ReturnValue { get; set; }
    }

    public class CoerceStringActivity : CoerceActivity {
    }
}

namespace Microsoft.SharePoint.WorkflowActions.WithKey {
    public class LookupActivity : Activity {
        public static readonly DependencyProperty ListIdProperty = new DependencyProperty();
        public static readonly DependencyProperty __ContextProperty = new DependencyProperty();
        public static readonly DependencyProperty ListItemProperty = new DependencyProperty();

        public string FieldName { get; set; }
        public string LookupFunction { get; set; }
        public object ReturnValue { get; set; }
    }

    public class SetFieldActivity : Activity {
        public static readonly DependencyProperty __ContextProperty = new DependencyProperty();
        public static readonly DependencyProperty __ListItemProperty = new DependencyProperty();
        public static readonly DependencyProperty __ListIdProperty = new DependencyProperty();
        public static readonly DependencyProperty ValueProperty = new DependencyProperty();

        public string FieldName { get; set; }
    }
}
