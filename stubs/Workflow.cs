// Stand-in for Windows Workflow Foundation 3 (System.Workflow.*), which does not run here:
// activities, bindings and rule conditions, as the workflow in this project uses them.
using System.Collections.Generic;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel;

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

        public void SetBinding(DependencyProperty property, ActivityBind bind) {
            binds[property] = bind;
        }
    }

    public class CompositeActivity : Activity {
        public List<Activity> Activities { get; } = new List<Activity>();
        protected bool CanModifyActivities { get; set; }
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
    }

    public class HandleExternalEventActivity : Activity {
        public string EventName { get; set; }
        public Runtime.CorrelationToken CorrelationToken { get; set; }
    }
}

namespace System.Workflow.Activities.Rules {
    public class RuleConditionReference {
        public string ConditionName { get; set; }
    }
}

namespace System.Workflow.Runtime {
    public class CorrelationToken {
        public string Name { get; set; }
        public string OwnerActivityName { get; set; }
    }
}
