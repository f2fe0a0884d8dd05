// Stand-in for Castle MonoRail, which no registry serves: a small working replacement with only what
// this site calls. It routes <controller>/<action>.rails and renders the part of NVelocity that Views/ use.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;

namespace Castle.Monorail.JSONSupport
{
    public class JSONHelper
    {
        public string ToJSON(object value) { return Newtonsoft.Json.JsonConvert.SerializeObject(value); }
    }
}

namespace Castle.MonoRail.Framework
{
    public class RescueAttribute : Attribute { public string View; public RescueAttribute(string view) { View = view; } }
    public class LayoutAttribute : Attribute { public string Name; public LayoutAttribute(string name) { Name = name; } }
    public class ControllerDetailsAttribute : Attribute { public string Name; public ControllerDetailsAttribute(string name) { Name = name; } }
    public class DataBindAttribute : Attribute { public string Prefix; public DataBindAttribute(string prefix) { Prefix = prefix; } }

    public class HelperAttribute : Attribute
    {
        public Type Type; public string Name;
        public HelperAttribute(Type type, string name) { Type = type; Name = name; }
    }

    public class Controller
    {
        public IDictionary PropertyBag = new Hashtable();
        internal string View;

        public void RenderView(string name) { View = name; }
    }

    public class SmartDispatcherController : Controller
    {
        /// <summary>
        /// Each parameter binds from the form or query field of its own name. With DataBind, it
        /// binds a new instance's writable top-level properties from Prefix.Property fields via
        /// Convert.ChangeType. MonoRail's binder also fills nested objects and arrays, which this
        /// stub does not.
        /// </summary>
        internal object[] Bind(MethodInfo action, HttpRequest request)
        {
            return action.GetParameters().Select(p =>
            {
                DataBindAttribute bind = p.GetCustomAttribute<DataBindAttribute>();
                if (bind == null) return Field(request, p.Name, p.ParameterType);
                object target = Activator.CreateInstance(p.ParameterType);
                foreach (PropertyInfo property in p.ParameterType.GetProperties().Where(x => x.CanWrite))
                {
                    object value = Field(request, bind.Prefix + "." + property.Name, property.PropertyType);
                    if (value != null) property.SetValue(target, value);
                }
                return target;
            }).ToArray();
        }

        // Null where the field is missing or empty, which Invoke takes as a parameter's default.
        private static object Field(HttpRequest request, string name, Type type)
        {
            string value = request.Form[name] ?? request.QueryString[name];
            return string.IsNullOrEmpty(value) ? null : Convert.ChangeType(value, type);
        }
    }

    public class MonoRailHandler : IHttpHandler
    {
        /// <summary>
        /// Only #foreach loops and $name references are rendered, where a reference may step
        /// through properties and one-argument method calls on $variables; NVelocity also has #if,
        /// #set, ${...} and $! forms, which this stub leaves as literal text. A #foreach body ends
        /// at the first #end, so nested loops, which NVelocity supports, do not render as nested
        /// loops here.
        /// </summary>
        private static readonly Regex Template = new Regex(
            @"#foreach\s*\(\s*\$(\w+)\s+in\s+\$(\w+)\s*\)(.*?)#end|\$(\w+)((?:\.\w+(?:\(\$\w+\))?)*)", RegexOptions.Singleline);

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string[] path = context.Request.AppRelativeCurrentExecutionFilePath.Split('/');
            string name = path[path.Length - 2], actionName = Path.GetFileNameWithoutExtension(path.Last());
            Type type = GetType().Assembly.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(Controller)) && string.Equals(name,
                t.GetCustomAttribute<ControllerDetailsAttribute>()?.Name ?? Regex.Replace(t.Name, "Controller$", ""), StringComparison.OrdinalIgnoreCase));
            MethodInfo action = type?.GetMethod(actionName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase)
                ?? throw new HttpException(404, "Not found");

            Controller controller = (Controller)Activator.CreateInstance(type);
            controller.View = action.Name;
            RescueAttribute rescue = type.GetCustomAttribute<RescueAttribute>();
            string view;
            try
            {
                action.Invoke(controller, (controller as SmartDispatcherController)?.Bind(action, context.Request));
                view = Read(context, name, controller.View);
            }
            catch (TargetInvocationException) when (rescue != null)
            {
                view = Read(context, "rescues", rescue.View);
            }
            Hashtable values = new Hashtable(controller.PropertyBag);
            foreach (HelperAttribute helper in type.GetCustomAttributes<HelperAttribute>())
                values[helper.Name] = Activator.CreateInstance(helper.Type);
            string output = Render(view, values);
            LayoutAttribute layout = type.GetCustomAttribute<LayoutAttribute>();
            if (layout != null)
            {
                values["childContent"] = output;
                output = Render(Read(context, "layouts", layout.Name), values);
            }
            context.Response.Write(output);
        }

        // Reads Views/<folder>/<view>.vm, matched regardless of case.
        private static string Read(HttpContext context, string folder, string view)
        {
            string root = context.Server.MapPath("~/Views");
            return File.ReadAllText(Directory.GetFiles(root, "*.vm", SearchOption.AllDirectories)
                .First(file => string.Equals(file, Path.Combine(root, folder, view + ".vm"), StringComparison.OrdinalIgnoreCase)));
        }

        private static string Render(string template, Hashtable values)
        {
            return Template.Replace(template, match =>
            {
                if (match.Groups[1].Success)
                    return string.Concat(((IEnumerable)values[match.Groups[2].Value]).Cast<object>().Select(item =>
                        Render(match.Groups[3].Value, new Hashtable(values) { [match.Groups[1].Value] = item })));
                object value = values[match.Groups[4].Value];
                foreach (string member in match.Groups[5].Value.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] call = member.Split('(', ')', '$');
                    value = call.Length == 1
                        ? value?.GetType().GetProperty(member).GetValue(value)
                        : value?.GetType().GetMethod(call[0]).Invoke(value, new[] { values[call[2]] });
                }
                return value?.ToString() ?? match.Value;
            });
        }
    }
}
