// Stand-in for a PRTG core server: PrtgServer.exe <port> <user>:<password>... listens on 127.0.0.1.
//   /api/getpasshash.htm?username=&password=  the user's passhash, 401 for a wrong password;
//   /api/add.htm?type=group|device|sensor&path=a|b|c&username=&passhash=  adds an object under its
//     parent (groups may sit at the root), 401 for a wrong passhash, 400 for a missing parent;
//     (names may hold '/', so the path separator is '|');
//   /api/table.htm  every object held, "type path" per line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

internal static class Program
{
    private static readonly Dictionary<string, string> Users = new Dictionary<string, string>();
    private static readonly Dictionary<string, string> Objects = new Dictionary<string, string>();

    internal static string Passhash(string user, string password) =>
        BitConverter.ToUInt32(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(user + ":" + password)), 0).ToString("D10");

    private static int Main(string[] args)
    {
        foreach (var user in args.Skip(1)) Users[user.Split(':')[0]] = Passhash(user.Split(':')[0], user.Substring(user.IndexOf(':') + 1));
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
        listener.Start();
        Console.WriteLine($"PRTG server stand-in listening on http://127.0.0.1:{args[0]}/");
        while (true)
        {
            var context = listener.GetContext();
            var query = context.Request.QueryString;
            var (status, body) = Answer(context.Request.Url.AbsolutePath, k => query[k] ?? "");
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    private static (int, string) Answer(string path, Func<string, string> query)
    {
        var user = query("username");
        switch (path)
        {
            case "/api/getpasshash.htm":
                return Users.TryGetValue(user, out var hash) && hash == Passhash(user, query("password")) ? (200, hash) : (401, "Unauthorized: wrong user name or password");
            case "/api/add.htm":
                if (!Users.TryGetValue(user, out var known) || known != query("passhash")) return (401, "Unauthorized: wrong passhash");
                var objectPath = query("path").Trim('/');
                var parent = objectPath.Contains('|') ? objectPath.Substring(0, objectPath.LastIndexOf('|')) : null;
                var type = query("type");
                if (!new[] { "group", "device", "sensor" }.Contains(type) || objectPath.Length == 0) return (400, "Bad request: unknown type or empty path");
                if (parent == null ? type != "group" : !Objects.TryGetValue(parent, out var parentType) || parentType == "sensor" || (type == "sensor") != (parentType == "device"))
                    return (400, $"Bad request: no parent for {type} {objectPath}");
                lock (Objects) Objects[objectPath] = type;
                return (200, "OK");
            // This stub answers without checking username or passhash and ignores content, columns
            // and output parameters, returning plain "type path" lines. The real PRTG table.htm
            // requires credentials and returns the object table as XML, CSV or JSON.
            case "/api/table.htm":
                lock (Objects) return (200, string.Concat(Objects.Select(o => $"{o.Value} {o.Key}\n")));
            default:
                return (404, "Not found");
        }
    }
}
