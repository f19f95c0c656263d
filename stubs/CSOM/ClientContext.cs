// Stand-in for the SharePoint client object model (Microsoft.SharePoint.Client), see CSOM.csproj:
// the context that batches loads and runs them, and the client objects it fills.
// Wire format (own): the request body has one object path a line ("Projects",
// "Projects('GUID')/Tasks", "Projects('GUID')/TaskLinks('GUID')/Start", "Web"); the answer is
// <Results ServerVersion="..."> with one <Result> a path, holding an <Object> (one for an object,
// any number for a collection) whose attributes are its properties; a child element is a
// related object given with it (e.g. <Calendar Name="..."/>). Numbers and dates are invariant,
// TimeSpan values are hours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext
    {
        private List<ClientObject> loads = new List<ClientObject>();
        private Web web;

        public ClientContext(string webFullUrl)
        {
            Url = webFullUrl.TrimEnd('/');
        }

        public string Url { get; private set; }

        /// <summary>The server's version, known after the first query.</summary>
        public Version ServerVersion { get; private set; }

        public event EventHandler<WebRequestEventArgs> ExecutingWebRequest;

        public Web Web
        {
            get { return web ?? (web = ClientObject.Create<Web>(this, "Web")); }
        }

        public void Load<T>(T clientObject) where T : ClientObject
        {
            loads.Add(clientObject);
        }

        public void ExecuteQuery()
        {
            List<ClientObject> batch = loads;
            loads = new List<ClientObject>();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + "/_vti_bin/client.svc/ProcessQuery");
            request.Method = "POST";
            request.ContentType = "text/plain; charset=utf-8";
            if (ExecutingWebRequest != null)
                ExecutingWebRequest(this, new WebRequestEventArgs(new WebRequestExecutor(request)));
            StringBuilder body = new StringBuilder();
            foreach (ClientObject o in batch)
                body.Append(o.Path).Append('\n');
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            XmlDocument answer = new XmlDocument();
            using (WebResponse response = request.GetResponse())
                answer.Load(response.GetResponseStream());
            ServerVersion = new Version(answer.DocumentElement.GetAttribute("ServerVersion"));
            XmlNodeList results = answer.DocumentElement.SelectNodes("Result");
            for (int i = 0; i < batch.Count; i++)
                batch[i].Fill((XmlElement)results[i]);
        }
    }

    public class WebRequestEventArgs : EventArgs
    {
        public WebRequestEventArgs(WebRequestExecutor executor)
        {
            WebRequestExecutor = executor;
        }

        public WebRequestExecutor WebRequestExecutor { get; private set; }
    }

    public class WebRequestExecutor
    {
        public WebRequestExecutor(HttpWebRequest request)
        {
            WebRequest = request;
        }

        public HttpWebRequest WebRequest { get; private set; }
    }

    /// <summary>An object on the server, named by its path; its properties are there once loaded.</summary>
    public class ClientObject
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly Dictionary<string, XmlElement> given = new Dictionary<string, XmlElement>();
        private readonly Dictionary<string, ClientObject> children = new Dictionary<string, ClientObject>();

        public ClientContext Context { get; private set; }

        internal string Path { get; private set; }

        /// <summary>Null until the object was asked for; then whether the server has none.</summary>
        public bool? ServerObjectIsNull { get; private set; }

        internal static T Create<T>(ClientContext context, string path) where T : ClientObject, new()
        {
            T o = new T();
            o.Context = context;
            o.Path = path;
            return o;
        }

        public bool IsPropertyAvailable(string propertyName)
        {
            return values.ContainsKey(propertyName) || given.ContainsKey(propertyName);
        }

        internal virtual void Fill(XmlElement result)
        {
            XmlElement o = result["Object"];
            ServerObjectIsNull = o == null;
            if (o != null)
                Read(o);
        }

        internal void Read(XmlElement o)
        {
            ServerObjectIsNull = false;
            foreach (XmlAttribute a in o.Attributes)
                values[a.Name] = a.Value;
            foreach (XmlElement e in o.ChildNodes)
            {
                given[e.Name] = e;
                if (children.ContainsKey(e.Name))
                    children[e.Name].Read(e);
            }
        }

        /// <summary>A property's value; one the server did not give reads as the type's default ("" for text).</summary>
        protected T Get<T>([CallerMemberName] string name = null)
        {
            string v;
            if (!values.TryGetValue(name, out v))
                return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
            CultureInfo c = CultureInfo.InvariantCulture;
            Type t = typeof(T);
            object value = t == typeof(string) ? v
                : t == typeof(Guid) ? new Guid(v)
                : t == typeof(bool) ? (object)(v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase))
                : t == typeof(DateTime) ? DateTime.Parse(v, c)
                : t == typeof(TimeSpan) ? TimeSpan.FromHours(double.Parse(v, c))
                : Convert.ChangeType(double.Parse(v, c), t, c);
            return (T)value;
        }

        /// <summary>A related object (or collection) under this one's path.</summary>
        protected T Child<T>([CallerMemberName] string name = null) where T : ClientObject, new()
        {
            ClientObject child;
            if (!children.TryGetValue(name, out child))
            {
                children[name] = child = Create<T>(Context, Path + "/" + name);
                XmlElement e;
                if (given.TryGetValue(name, out e))
                    child.Read(e);
            }
            return (T)child;
        }
    }

    public class ClientObjectCollection<T> : ClientObject, IEnumerable<T> where T : ClientObject, new()
    {
        private readonly List<T> items = new List<T>();

        public bool AreItemsAvailable { get; private set; }

        internal override void Fill(XmlElement result)
        {
            items.Clear();
            foreach (XmlElement o in result.SelectNodes("Object"))
            {
                T item = Create<T>(Context, Path + "('" + o.GetAttribute("Id") + "')");
                item.Read(o);
                items.Add(item);
            }
            AreItemsAvailable = true;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Web : ClientObject
    {
    }
}
