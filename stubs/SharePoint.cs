// Stand-in for SharePoint Server's object model, which does not run here: an item event's
// properties, and the workflow activities that the workflow in this project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using Microsoft.SharePoint.Workflow;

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

    public class SPListItem {
        private readonly Hashtable fields = new Hashtable();

        public int ID { get; set; }

        /// <summary>
        /// A field name that was never set reads as null in this stub, while SharePoint throws for
        /// a field the list does not have.
        /// </summary>
        public object this[string fieldName] {
            get { return fields[fieldName]; }
            set { fields[fieldName] = value; }
        }
    }

    public class SPList {
        public Guid ID { get; } = Guid.NewGuid();
        public List<SPListItem> Items { get; } = new List<SPListItem>();
    }

    public class SPWeb {
        public List<SPList> Lists { get; } = new List<SPList>();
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
        public SPWeb Web { get; set; }
        public SPList List { get; set; }
        public SPListItem Item { get; set; }
    }
}

namespace Microsoft.SharePoint.WorkflowActions {
    // The functions that LookupFunction and CoercionFunction name.
    public static class Helper {
        public static string LookupString(object value) {
            return Convert.ToString(value);
        }

        public static string AsDNString(object value) {
            return Convert.ToString(value);
        }
    }

    public class WorkflowContext {
        public SPWeb Web { get; set; }

        public SPListItem GetItem(string listId, int itemId) {
            return Web.Lists.Single(list => list.ID == new Guid(listId)).Items.Single(item => item.ID == itemId);
        }
    }

    public class WorkflowDataField {
        public string Name { get; set; }
        public string Type { get; set; }
    }

    public class RootWorkflowActivityWithData : SequenceActivity {
        private readonly Hashtable values = new Hashtable();

        public List<WorkflowDataField> WorkflowFields { get; } = new List<WorkflowDataField>();

        internal override object GetMember(string path) {
            return values[path];
        }

        internal override void SetMember(string path, object value) {
            values[path] = value;
        }
    }

    public class OnWorkflowActivated : HandleExternalEventActivity {
        public static DependencyProperty WorkflowPropertiesProperty = new DependencyProperty();

        public override void Execute() {
            SetValue(WorkflowPropertiesProperty, EventData);
        }
    }

    public class ApplyActivation : Activity {
        public static DependencyProperty __WorkflowPropertiesProperty = new DependencyProperty();
        public static DependencyProperty __ContextProperty = new DependencyProperty();

        public override void Execute() {
            SPWorkflowActivationProperties properties = (SPWorkflowActivationProperties)GetValue(__WorkflowPropertiesProperty);
            SetValue(__ContextProperty, new WorkflowContext { Web = properties.Web });
            Root.SetMember("__list", properties.List.ID.ToString());
            Root.SetMember("__item", properties.Item.ID);
        }
    }

    public class CoerceActivity : Activity {
        public static DependencyProperty __ContextProperty = new DependencyProperty();
        public static DependencyProperty ValueProperty = new DependencyProperty();

        public string CoercionFunction { get; set; }
        public object ReturnValue { get; set; }

        public override void Execute() {
            ReturnValue = typeof(Helper).GetMethod(CoercionFunction).Invoke(null, new object[] { GetValue(ValueProperty) });
        }
    }

    public class CoerceStringActivity : CoerceActivity {
    }
}

namespace Microsoft.SharePoint.WorkflowActions.WithKey {
    public class LookupActivity : Activity {
        public static DependencyProperty ListIdProperty = new DependencyProperty();
        public static DependencyProperty __ContextProperty = new DependencyProperty();
        public static DependencyProperty ListItemProperty = new DependencyProperty();

        public string FieldName { get; set; }
        public string LookupFunction { get; set; }
        public object ReturnValue { get; set; }

        public override void Execute() {
            SPListItem item = ((WorkflowContext)GetValue(__ContextProperty)).GetItem((string)GetValue(ListIdProperty), (int)GetValue(ListItemProperty));
            ReturnValue = typeof(Helper).GetMethod(LookupFunction).Invoke(null, new object[] { item[FieldName] });
        }
    }

    public class SetFieldActivity : Activity {
        public static DependencyProperty __ContextProperty = new DependencyProperty();
        public static DependencyProperty __ListItemProperty = new DependencyProperty();
        public static DependencyProperty __ListIdProperty = new DependencyProperty();
        public static DependencyProperty ValueProperty = new DependencyProperty();

        public string FieldName { get; set; }

        public override void Execute() {
            SPListItem item = ((WorkflowContext)GetValue(__ContextProperty)).GetItem((string)GetValue(__ListIdProperty), (int)GetValue(__ListItemProperty));
            item[FieldName] = GetValue(ValueProperty);
        }
    }
}
