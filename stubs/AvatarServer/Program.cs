// Stand-in for the game's persistent-data web server: lists and removes avatars kept in a file of
// "ID<TAB>userOwnerID<TAB>avatar line" rows. Usage: AvatarServer PORT FILE. The game reaches it
// through http_proxy=http://127.0.0.1:PORT, so the requests arrive with the game's own URLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine("usage: AvatarServer PORT FILE");
            return 2;
        }
        string file = args[1];
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("Listening on port " + args[0] + ", avatars in " + file);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string answer;
            try
            {
                answer = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString, file);
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                answer = ex.Message;
            }
            Console.WriteLine(context.Request.Url + " -> " + answer.Trim());
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static string Answer(string path, System.Collections.Specialized.NameValueCollection query, string file)
    {
        List<string[]> rows = File.ReadAllLines(file).Where(line => line.Trim().Length > 0).Select(line => line.Split('\t')).ToList();
        if (path.Contains("GetAvatars"))
        {
            return string.Concat(rows.Where(row => row[1] == query["userOwnerID"]).Select(row => row[2] + "\n"));
        }
        if (path.Contains("AvatarRemove"))
        {
            int removed = rows.RemoveAll(row => row[0] == query["ID"]);
            if (removed == 0)
            {
                return "No avatar " + query["ID"];
            }
            File.WriteAllLines(file, rows.Select(row => string.Join("\t", row)));
            return "AVATAR " + query["ID"] + " removed!";
        }
        return "Unknown request " + path;
    }
}
