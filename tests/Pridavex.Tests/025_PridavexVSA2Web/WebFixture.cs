using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Castle.DynamicProxy;
using Castle.MicroKernel.Lifestyle;
using Castle.MicroKernel.Registration;
using Castle.MonoRail.Framework;
using Castle.Windsor;
using NHibernate;
using Pridavex.VSA2.AppServices;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Web;
using Pridavex.VSA2.Web.Modules;

namespace Pridavex.Tests.P025
{
    // The application as Global starts it (its container from windsor.config, NHibernate pointed at SQLite as
    // local.config would point it), and requests run as Global's BeginRequest/EndRequest and the .rails handler
    // run them: the request's VSA context and session bound, then the controller action from the container.
    public class WebFixture
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "p025-" + Guid.NewGuid().ToString("N"));
        public readonly IWindsorContainer Container;
        public readonly ISessionFactory Factory;

        public WebFixture()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            CopyFolder(Path.Combine(SiteFolder(), "Views"), Path.Combine(Root, "Views"));
            Directory.CreateDirectory(Path.Combine(Root, "install", "MvcControllers", "Service", "logs"));
            new PerWebRequestLifestyleModule().Init(new HttpApplication());

            Container = Global.SharedContainer;
            // the VSA install root (appSetting PridavexInstallRoot in the product)
            Container.Register(Component.For<IPridavexPathLocator>().Named("test.paths").IsDefault()
                .Instance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPridavexPathLocator>(new InstallRoot(Path.Combine(Root, "install")))));
            var initializer = Container.Resolve<NHibInitializer>();
            initializer.Properties = new System.Collections.Generic.Dictionary<string, string>
            {
                { NHibernate.Cfg.Environment.Dialect, typeof(CustomSQLiteDialect).AssemblyQualifiedName },
                { NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.MonoSqliteDriver).AssemblyQualifiedName },
                { NHibernate.Cfg.Environment.ConnectionString, "Data Source=" + Path.Combine(Root, "knd.db") + ";Version=3" }
            };
            Factory = initializer.CreateConfigurationAndSessionFactory();
        }

        public static WebVSAContext Admin(int timeZoneOffset = 0)
        {
            return new WebVSAContext { AdminId = 3, AdminName = "admin", MachineAccess = MachineRestrictionLevel.Unrestricted, PartitionId = 1, TimeZoneOffset = timeZoneOffset };
        }

        // GET (or POST with form) <app>/<path>?<query> as the given user; the response's text
        public Response Run(string path, string query = "", WebVSAContext user = null, NameValueCollection form = null)
        {
            Response answer = null;
            InRequest(user ?? Admin(), () =>
            {
                var sessionContext = Container.Resolve<IWritableNHSessionContext>();
                sessionContext.Bind(Container.Resolve<IScopedSessionFactory>().OpenSession());
                try
                {
                    var context = new Context(Root, path, query, form);
                    MonoRailHttpHandler.Process(context, Container);
                    answer = context.Answer;
                }
                finally
                {
                    sessionContext.Unbind();
                }
            }, path, query);
            return answer;
        }

        public void InRequest(WebVSAContext user, Action action, string path = "", string query = "")
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/MvcControllers/" + path, query), new HttpResponse(TextWriter.Null));
            try
            {
                Container.Resolve<IContainerValue<WebVSAContext>>().Set(user);
                action();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        public static string SiteFolder()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "025_PridavexVSA2Web", "site")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "025_PridavexVSA2Web", "site");
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        private class InstallRoot : Castle.DynamicProxy.IInterceptor
        {
            private readonly string root;
            public InstallRoot(string root) { this.root = root; }
            public void Intercept(IInvocation invocation) { invocation.ReturnValue = root; }
        }

        public class Response : HttpResponseBase
        {
            private readonly StringWriter output = new StringWriter();
            private readonly MemoryStream sink = new MemoryStream();
            private Stream filter;

            public Response() { filter = sink; }
            public override TextWriter Output { get { return output; } }
            public override Stream Filter { get { return filter; } set { filter = value; } }
            public override string ContentType { get; set; }
            public override int StatusCode { get; set; } = 200;
            public override void Write(string s) { output.Write(s); }
            public override void ClearContent() { output.GetStringBuilder().Clear(); }
            public string Text { get; private set; }

            // what the client gets: the output through the filters
            public Response End()
            {
                var bytes = Encoding.UTF8.GetBytes(output.ToString());
                filter.Write(bytes, 0, bytes.Length);
                filter.Close(); // as HttpResponse does at the end of the request
                Text = Encoding.UTF8.GetString(sink.ToArray());
                return this;
            }
        }

        private class Request : HttpRequestBase
        {
            private readonly string path;
            private readonly NameValueCollection query;
            private readonly NameValueCollection form;

            public Request(string path, string query, NameValueCollection form)
            {
                this.path = path;
                this.query = HttpUtility.ParseQueryString(query);
                this.form = form ?? new NameValueCollection();
            }

            public override string AppRelativeCurrentExecutionFilePath { get { return "~/" + path; } }
            public override string Path { get { return "/MvcControllers/" + path; } }
            public override string ApplicationPath { get { return "/MvcControllers"; } }
            public override NameValueCollection QueryString { get { return query; } }
            public override NameValueCollection Form { get { return form; } }
            public override bool IsLocal { get { return true; } }
        }

        // the request folder's relative paths and "~/" map below the application folder
        private class Server : HttpServerUtilityBase
        {
            private readonly string root;
            private readonly string folder;
            public Server(string root, string path) { this.root = root; folder = System.IO.Path.GetDirectoryName(path); }
            public override string MapPath(string path)
            {
                return path.StartsWith("~/")
                    ? System.IO.Path.Combine(root, path.Substring(2))
                    : System.IO.Path.GetFullPath(System.IO.Path.Combine(root, folder, path));
            }
        }

        private class Context : HttpContextBase
        {
            private readonly Request request;
            private readonly Response response = new Response();
            private readonly Server server;

            public Context(string root, string path, string query, NameValueCollection form)
            {
                request = new Request(path, query, form);
                server = new Server(root, path);
            }

            public override HttpRequestBase Request { get { return request; } }
            public override HttpResponseBase Response { get { return response; } }
            public override HttpServerUtilityBase Server { get { return server; } }
            public Response Answer { get { return response.End(); } }
        }
    }
}
