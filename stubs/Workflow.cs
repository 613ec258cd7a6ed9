// Stand-in for Windows Workflow Foundation 3 (System.Workflow.*), which does not run here:
// activities, bindings and rule conditions, as the workflow in this project uses them.
using System.Collections.Generic;
using System.Linq;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel;
using System.Xml.Linq;

namespace System.Workflow.ComponentModel {
    public class DependencyProperty {
    }

    public class ActivityBind {
        public string Name { get; set; }
        public string Path { get; set; }
    }

    public class Activity {
        private readonly Dictionary<DependencyProperty, ActivityBind> binds = new Dictionary<DependencyProperty, ActivityBind>();

        public string Name { get; set; }
        public string Description { get; set; }
        public CompositeActivity Parent { get; internal set; }

        public Activity Root {
            get { return Parent == null ? this : Parent.Root; }
        }

        public void SetBinding(DependencyProperty property, ActivityBind bind) {
            binds[property] = bind;
        }

        // Through the bind: the member Path on the activity named Name.
        protected object GetValue(DependencyProperty property) {
            // An unbound property throws KeyNotFoundException in this stub, where WF3 returns the
            // property's default value.
            ActivityBind bind = binds[property];
            return Root.Find(bind.Name).GetMember(bind.Path);
        }

        protected void SetValue(DependencyProperty property, object value) {
            ActivityBind bind = binds[property];
            Root.Find(bind.Name).SetMember(bind.Path, value);
        }

        internal virtual Activity Find(string name) {
            return Name == name ? this : null;
        }

        internal virtual object GetMember(string path) {
            return GetType().GetProperty(path).GetValue(this);
        }

        internal virtual void SetMember(string path, object value) {
            GetType().GetProperty(path).SetValue(this, value);
        }

        public virtual void Execute() {
        }
    }

    public class CompositeActivity : Activity {
        public List<Activity> Activities { get; } = new List<Activity>();
        protected bool CanModifyActivities { get; set; }

        internal override Activity Find(string name) {
            return base.Find(name) ?? Activities.Select(activity => activity.Find(name)).FirstOrDefault(found => found != null);
        }

        public override void Execute() {
            foreach (Activity activity in Activities) {
                // Parent is set only as each child runs, so Root and the bindings resolve only
                // during Execute; WF3 sets the parent when the child is added.
                activity.Parent = this;
                activity.Execute();
            }
        }
    }
}

// The workflow file names these two namespaces but takes no type from them; a using needs one.
namespace System.Workflow.ComponentModel.Compiler {
    internal class Placeholder {
    }
}

namespace System.Workflow.ComponentModel.Serialization {
    internal class Placeholder {
    }
}

namespace System.Workflow.Activities {
    public class SequenceActivity : CompositeActivity {
    }

    public class IfElseBranchActivity : SequenceActivity {
        public RuleConditionReference Condition { get; set; }
    }

    public class IfElseActivity : CompositeActivity {
        public override void Execute() {
            foreach (IfElseBranchActivity branch in Activities) {
                branch.Parent = this;
                // A branch with no Condition throws here, while in WF3 a final branch without a
                // condition runs as the else case.
                if (branch.Condition.Evaluate(branch)) {
                    branch.Execute();
                    return;
                }
            }
        }
    }

    public class HandleExternalEventActivity : Activity {
        public string EventName { get; set; }
        public Runtime.CorrelationToken CorrelationToken { get; set; }
        internal object EventData { get; set; }
    }
}

namespace System.Workflow.Activities.Rules {
    public class RuleConditionReference {
        private static readonly XNamespace Rules = "http://schemas.microsoft.com/winfx/2006/xaml/workflow";

        public string ConditionName { get; set; }

        // The condition's expression, in the rules embedded beside the root class, is a literal.
        public bool Evaluate(Activity activity) {
            Type type = activity.Root.GetType();
            XElement condition = XDocument.Load(type.Assembly.GetManifestResourceStream(type, type.Name + ".rules"))
                .Descendants(Rules + "RuleExpressionCondition").Single(rule => (string)rule.Attribute("Name") == ConditionName);
            return (bool)condition.Descendants().Single(element => element.Name.LocalName == "CodePrimitiveExpression.Value").Elements().Single();
        }
    }
}

namespace System.Workflow.Runtime {
    public class CorrelationToken {
        public string Name { get; set; }
        public string OwnerActivityName { get; set; }
    }

    public class WorkflowRuntime {
        // Runs the workflow to its end; the activity waiting for eventName gets eventData.
        public void RunWorkflow(CompositeActivity workflow, string eventName, object eventData) {
            workflow.Activities.OfType<HandleExternalEventActivity>().Single(activity => activity.EventName == eventName).EventData = eventData;
            workflow.Execute();
        }
    }
}
