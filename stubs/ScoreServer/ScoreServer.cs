// Stand-in for the game's score server: answers the score center's request on localhost from a file of lines
// board \t name \t score \t yyyy-MM-dd \t sex.
// Usage: dotnet run --project stubs/ScoreServer -- SCORES.tsv PORT
using System.Collections.Specialized;
using System.Net;
using System.Text;

public static class ScoreServer
{
    public static void Main(string[] args)
    {
        Start(args[0], int.Parse(args[1]));
        Console.WriteLine("Score server on http://localhost:" + args[1] + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(string file, int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                byte[] body;
                try { body = Encoding.UTF8.GetBytes(Answer(file, context.Request.QueryString)); }
                catch (Exception e)
                {
                    context.Response.StatusCode = 400;
                    body = Encoding.UTF8.GetBytes(e.Message);
                }
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    /// <summary>
    /// The first line is "total \t rank \t score" of the user (rank 0: not on the board), then up to 10 rows
    /// "rank \t name \t score \t date \t sex" from row number from on. Time 1 keeps the last 7 days, 2 today.
    /// Board 1 (best time) ranks the lowest score first, board 2 (completion) the highest.
    /// </summary>
    static string Answer(string file, NameValueCollection query)
    {
        int time = int.Parse(query["time"]), from = int.Parse(query["from"]);
        DateTime since = time == 1 ? DateTime.Today.AddDays(-6) : time == 2 ? DateTime.Today : DateTime.MinValue;
        int sign = query["board"] == "1" ? 1 : -1;
        List<string[]> rows = File.ReadLines(file).Select(line => line.Split('\t'))
            .Where(f => f[0] == query["board"] && DateTime.Parse(f[3]) >= since)
            .OrderBy(f => sign * int.Parse(f[2])).ToList();
        int mine = rows.FindIndex(f => f[1] == query["user"]);
        StringBuilder answer = new StringBuilder(rows.Count + "\t" + (mine + 1) + "\t" + (mine < 0 ? "0" : rows[mine][2]) + "\n");
        for (int i = from; i < Math.Min(from + 10, rows.Count); i++)
            answer.Append(i + 1).Append('\t').AppendJoin('\t', rows[i].Skip(1)).Append('\n');
        return answer.ToString();
    }
}
