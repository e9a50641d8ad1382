// Stand-in of the Firebase SDK and Firebase Analytics (not their code): no native dependencies
// and no network; each analytics call is written to standard error with its parameters.
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public static class FirebaseApp
    {
        /// <summary>
        /// Always reports Available without checking the device, where the real SDK can report
        /// missing or outdated dependencies.
        /// </summary>
        public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
        /// <summary>
        /// Completes at once with that fixed status and installs nothing, unlike the SDK, which
        /// first tries to bring the dependencies up to date.
        /// </summary>
        public static Task<DependencyStatus> FixDependenciesAsync() { return Task.FromResult(CheckDependencies()); }
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        readonly string name;
        readonly object value;
        public Parameter(string name, long value) { this.name = name; this.value = value; }
        public Parameter(string name, double value) { this.name = name; this.value = value; }
        public Parameter(string name, string value) { this.name = name; this.value = value; }
        public override string ToString() { return name + "=" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); }
    }

    public static class FirebaseAnalytics
    {
        public const string UserPropertySignUpMethod = "sign_up_method";
        public const string EventLogin = "login";
        public const string EventPostScore = "post_score";
        public const string EventJoinGroup = "join_group";
        public const string EventLevelUp = "level_up";
        public const string ParameterScore = "score";
        public const string ParameterGroupId = "group_id";
        public const string ParameterLevel = "level";
        public const string ParameterCharacter = "character";

        public static void SetAnalyticsCollectionEnabled(bool enabled) { Write("collection enabled=" + enabled); }
        public static void SetUserProperty(string name, string property) { Write("user property " + name + "=" + property); }
        public static void SetUserId(string userId) { Write("user id " + userId); }
        public static void LogEvent(string name) { LogEvent(name, new Parameter[0]); }
        public static void LogEvent(string name, string parameterName, long parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
        public static void LogEvent(string name, string parameterName, double parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
        public static void LogEvent(string name, string parameterName, string parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Write("event " + name + string.Concat(parameters.Select(p => " " + p)));
        }

        static void Write(string line) { Console.Error.WriteLine("[analytics] " + line); }
    }
}
