/*
 * Builds a SharePoint workflow that, once activated, reads the current item's FileLeafRef value,
 * coerces it to a string and writes it into the item's Title field. A rule condition guards that
 * step. InitializeComponent assembles the activity tree and wires each activity's inputs, through
 * ActivityBind objects, to workflow data fields or to earlier activities' ReturnValue.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.WebControls;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WorkflowActions;

namespace rwf_SetDocumentTitleToFilename {
    public class rwf_SetDocumentTitleToFilenameFT : RootWorkflowActivityWithData {
        /// <summary>
        /// Bindings name this constant, and it is also assigned to Name, so the two must stay equal
        /// for the binds to resolve.
        /// </summary>
        private const string WorkflowName = "rwf_SetDocumentTitleToFilenameFT";

        private Microsoft.SharePoint.WorkflowActions.WithKey.SetFieldActivity SetFieldActivity1;
        private CoerceStringActivity CoerceStringActivity1;
        private Microsoft.SharePoint.WorkflowActions.WithKey.LookupActivity LookupActivity1;
        private IfElseBranchActivity IfElseBranchActivity1;
        private IfElseActivity IfElseActivity1;
        private SequenceActivity SequenceActivity1;
        private ApplyActivation ApplyActivation1;
        private OnWorkflowActivated OnWorkflowActivated1;

        public rwf_SetDocumentTitleToFilenameFT() {
            InitializeComponent();
        }

        private static ActivityBind CreateBind(string name, string path) {
            ActivityBind bind = new ActivityBind();
            bind.Name = name;
            bind.Path = path;
            return bind;
        }

        /// <summary>
        /// Declares a workflow data field that bindings can target by name.
        /// </summary>
        private void AddWorkflowField(string name, string type) {
            WorkflowDataField field = new WorkflowDataField();
            field.Name = name;
            field.Type = type;
            WorkflowFields.Add(field);
        }

        /// <summary>
        /// Activities may only be added while CanModifyActivities is true, so the tree is built
        /// between setting it and clearing it.
        /// </summary>
        private void InitializeComponent() {
            CanModifyActivities = true;

            SetFieldActivity1 = new Microsoft.SharePoint.WorkflowActions.WithKey.SetFieldActivity();
            CoerceStringActivity1 = new CoerceStringActivity();
            LookupActivity1 = new Microsoft.SharePoint.WorkflowActions.WithKey.LookupActivity();
            IfElseBranchActivity1 = new IfElseBranchActivity();
            IfElseActivity1 = new IfElseActivity();
            SequenceActivity1 = new SequenceActivity();
            ApplyActivation1 = new ApplyActivation();
            OnWorkflowActivated1 = new OnWorkflowActivated();

            // Write the coerced file name into the Title field of the current item.
            SetFieldActivity1.FieldName = "Title";
            SetFieldActivity1.Name = "SetFieldActivity1";
            SetFieldActivity1.SetBinding(Microsoft.SharePoint.WorkflowActions.WithKey.SetFieldActivity.__ContextProperty, CreateBind(WorkflowName, "__context"));
            SetFieldActivity1.SetBinding(Microsoft.SharePoint.WorkflowActions.WithKey.SetFieldActivity.__ListItemProperty, CreateBind(WorkflowName, "__item"));
            SetFieldActivity1.SetBinding(Microsoft.SharePoint.WorkflowActions.WithKey.SetFieldActivity.__ListIdProperty, CreateBind(WorkflowName, "__list"));
            SetFieldActivity1.SetBinding(Microsoft.SharePoint.WorkflowActions.WithKey.SetFieldActivity.ValueProperty, CreateBind("CoerceStringActivity1", "ReturnValue"));

            CoerceStringActivity1.CoercionFunction = "AsDNString";
            CoerceStringActivity1.Name = "CoerceStringActivity1";
            CoerceStringActivity1.SetBinding(CoerceActivity.__ContextProperty, CreateBind(WorkflowName, "__context"));
            CoerceStringActivity1.SetBinding(CoerceActivity.ValueProperty, CreateBind("LookupActivity1", "ReturnValue"));

            // Read the file name of the current item.
            LookupActivity1.FieldName = "FileLeafRef";
            LookupActivity1.LookupFunction = "LookupString";
            LookupActivity1.Name = "LookupActivity1";
            LookupActivity1.ReturnValue = null;
            LookupActivity1.SetBinding(Microsoft.SharePoint.WorkflowActions.WithKey.LookupActivity.ListIdProperty, CreateBind(WorkflowName, "__list"));
            LookupActivity1.SetBinding(Microsoft.SharePoint.WorkflowActions.WithKey.LookupActivity.__ContextProperty, CreateBind(WorkflowName, "__context"));
            LookupActivity1.SetBinding(Microsoft.SharePoint.WorkflowActions.WithKey.LookupActivity.ListItemProperty, CreateBind(WorkflowName, "__item"));

            IfElseBranchActivity1.Activities.Add(LookupActivity1);
            IfElseBranchActivity1.Activities.Add(CoerceStringActivity1);
            IfElseBranchActivity1.Activities.Add(SetFieldActivity1);
            RuleConditionReference branchCondition = new RuleConditionReference();
            branchCondition.ConditionName = "__Rule_IfElseBranchActivity1";
            IfElseBranchActivity1.Condition = branchCondition;
            IfElseBranchActivity1.Name = "IfElseBranchActivity1";

            IfElseActivity1.Activities.Add(IfElseBranchActivity1);
            IfElseActivity1.Name = "IfElseActivity1";

            SequenceActivity1.Activities.Add(IfElseActivity1);
            SequenceActivity1.Description = "Step 1";
            SequenceActivity1.Name = "SequenceActivity1";

            ApplyActivation1.Name = "ApplyActivation1";
            ApplyActivation1.SetBinding(ApplyActivation.__WorkflowPropertiesProperty, CreateBind(WorkflowName, "__initParams"));
            ApplyActivation1.SetBinding(ApplyActivation.__ContextProperty, CreateBind(WorkflowName, "__context"));

            CorrelationToken correlationToken = new CorrelationToken();
            correlationToken.Name = "refObject";
            correlationToken.OwnerActivityName = WorkflowName;
            OnWorkflowActivated1.CorrelationToken = correlationToken;
            OnWorkflowActivated1.EventName = "OnWorkflowActivated";
            OnWorkflowActivated1.Name = "OnWorkflowActivated1";
            OnWorkflowActivated1.SetBinding(OnWorkflowActivated.WorkflowPropertiesProperty, CreateBind(WorkflowName, "__initParams"));

            Activities.Add(OnWorkflowActivated1);
            Activities.Add(ApplyActivation1);
            Activities.Add(SequenceActivity1);
            Name = WorkflowName;

            AddWorkflowField("__list", "System.String");
            AddWorkflowField("__item", "Microsoft.SharePoint.Workflow.SPItemKey, Microsoft.SharePoint, Version=15.0.0.0, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
            AddWorkflowField("__context", "Microsoft.SharePoint.WorkflowActions.WorkflowContext");
            AddWorkflowField("__initParams", "Microsoft.SharePoint.Workflow.SPWorkflowActivationProperties");
            AddWorkflowField("__workflowId", "System.Guid");
            AddWorkflowField("__historylist", "System.String");
            AddWorkflowField("__tasklist", "System.String");
            AddWorkflowField("__itemId", "System.Int32");

            CanModifyActivities = false;
        }
    }
}
