// Local stand-in for the Mediebank REST API and its OAuth token endpoint, for the examples and
// tests only; it is not the real service. It serves the items in data/media.json and the images in
// data/images from memory: tokens for the clients in appsettings.json, listing with filters, sorting
// and paging, metadata, downloads, edits, uploads, usage reports and facets.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
var app = builder.Build();
var dataDirectory = Path.Combine(AppContext.BaseDirectory, "data");
var data = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDirectory, "media.json")));
var archives = data["archives"].AsObject();
var items = new List<Item>();
foreach (var node in data["media"].AsArray())
{
    var fileName = (string)node["file"];
    var bytes = File.ReadAllBytes(Path.Combine(dataDirectory, "images", fileName));
    items.Add(new Item(node.AsObject(), fileName, bytes));
}
// Tokens, edits, uploads and usage reports are held only in this process. Nothing is written back
// to media.json or data/images, so all of them are lost when the server stops, unlike with the
// hosted service.
var tokens = new ConcurrentDictionary<string, DateTime>();
var usages = new ConcurrentBag<(string Archive, string Id, string ArticleId)>();
var itemLock = new object();

app.MapPost("/oauth/token/", (HttpRequest request) =>
{
    var form = request.Form;
    var secret = app.Configuration[$"Clients:{form["client_id"]}"];
    if (form["grant_type"] != "client_credentials" || secret == null || secret != form["client_secret"])
        return Results.Json(new { error = "invalid_client" }, statusCode: 401);
    var lifetime = app.Configuration.GetValue("TokenLifetimeSeconds", 3600);
    var token = Guid.NewGuid().ToString("N");
    tokens[token] = DateTime.UtcNow.AddSeconds(lifetime);
    return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = lifetime });
});

var media = app.MapGroup("/media/v1/{archive}").AddEndpointFilter(async (context, next) =>
{
    var header = context.HttpContext.Request.Headers.Authorization.ToString();
    var token = header.StartsWith("Bearer ") ? header.Substring(7) : "";
    if (!tokens.TryGetValue(token, out var expires) || expires < DateTime.UtcNow)
        return Results.Json(new { error = "invalid_token" }, statusCode: 401);
    return await next(context);
});

media.MapGet("/", (string archive, HttpRequest request) =>
{
    var query = request.Query;
    var hits = Filter(archive, query);
    var sort = ((string)query["sort"] ?? "uploaded:desc").Split(':');
    hits = sort[0] == "headline"
        ? hits.OrderBy(item => item.Text("headline"), StringComparer.OrdinalIgnoreCase).ToList()
        : hits.OrderBy(item => item.Text("uploaded"), StringComparer.Ordinal).ToList();
    if (sort.Length > 1 && sort[1] == "desc") hits.Reverse();
    var limit = int.TryParse(query["limit"], out var l) ? l : 10;
    var offset = int.TryParse(query["offset"], out var o) ? o : 0;
    return Results.Json(new
    {
        data = hits.Skip(offset).Take(limit).Select(item => item.ToJson(request)),
        page = new { count = hits.Count, limit, offset }
    });
});

media.MapGet("/facets", (string archive, HttpRequest request) =>
{
    var hits = Filter(archive, request.Query);
    var labels = archives[archive];
    JsonObject Facet(string name, string label) => new()
    {
        ["name"] = name,
        ["label"] = label,
        ["values"] = new JsonArray(hits.SelectMany(item => item.Values(name)).GroupBy(value => value).OrderBy(group => group.Key)
            .Select(group => (JsonNode)new JsonObject
            {
                ["value"] = group.Key,
                ["label"] = (string)labels?[name]?[group.Key] ?? group.Key,
                ["count"] = group.Count()
            }).ToArray())
    };
    return Results.Json(new { data = new[] { Facet("categories", "Categories"), Facet("albums", "Albums") } });
});

media.MapGet("/download", (string archive, HttpRequest request) =>
{
    var ids = request.Query["ids"].SelectMany(id => id.Split(',')).ToList();
    var found = ids.Select(id => Find(archive, id)).ToList();
    if (ids.Count == 0 || found.Contains(null)) return Results.NotFound();
    return Results.Text(string.Join("\n", found.Select(item => item.DownloadUrl(request))));
});

media.MapGet("/download/{id}", (string archive, string id) =>
{
    var item = Find(archive, id);
    return item == null ? Results.NotFound() : Results.Bytes(item.Bytes, item.MimeType);
});

media.MapGet("/{id}", (string archive, string id, HttpRequest request) =>
{
    var item = Find(archive, id);
    return item == null ? Results.NotFound() : Results.Json(new { data = item.ToJson(request) });
});

media.MapPatch("/{id}", (string archive, string id, HttpRequest request) =>
{
    var item = Find(archive, id);
    if (item == null) return Results.NotFound();
    lock (itemLock)
    {
        foreach (var field in request.Form)
        {
            item.Node[field.Key] = field.Key == "keywords"
                ? new JsonArray(field.Value.ToString().Split(',').Select(keyword => (JsonNode)keyword).ToArray())
                : (JsonNode)field.Value.ToString();
        }
    }
    return Results.Json(new { status = "updated", id });
});

media.MapPost("/upload", async (string archive, HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var file = form.Files["file"];
    if (file == null || !archives.ContainsKey(archive)) return Results.BadRequest();
    using var buffer = new MemoryStream();
    await file.CopyToAsync(buffer);
    var node = string.IsNullOrEmpty(form["data"]) ? new JsonObject() : JsonNode.Parse(form["data"].ToString()).AsObject();
    node["id"] = archive + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
    node["archive"] = archive;
    node["uploaded"] = DateTime.UtcNow.ToString("o");
    var item = new Item(node, file.FileName, buffer.ToArray());
    lock (itemLock) items.Add(item);
    return Results.Json(new { status = "uploaded", id = item.Id });
});

media.MapPost("/usage/article", (string archive, HttpRequest request) =>
{
    var form = request.Form;
    if (string.IsNullOrEmpty(form["articleId"])) return Results.BadRequest();
    var item = Find(archive, form["id"]);
    if (item == null) return Results.NotFound();
    usages.Add((archive, item.Id, form["articleId"]));
    return Results.Json(new { status = "registered", id = item.Id, articleId = form["articleId"].ToString(), usages = usages.Count(usage => usage.Id == item.Id) });
});

app.Run();

Item Find(string archive, string id)
{
    lock (itemLock) return items.FirstOrDefault(item => item.Archive == archive && item.Id == id);
}

List<Item> Filter(string archive, IQueryCollection query)
{
    IEnumerable<Item> hits;
    lock (itemLock) hits = items.Where(item => item.Archive == archive).ToList();
    string[] List(string name) => query[name].SelectMany(value => value.Split(',')).Where(value => value != "").ToArray();
    var text = (string)query["query"];
    if (!string.IsNullOrWhiteSpace(text))
        hits = hits.Where(item => new[] { "headline", "title", "description" }.Select(item.Text).Concat(item.Values("keywords"))
            .Any(value => value.Contains(text, StringComparison.OrdinalIgnoreCase)));
    foreach (var name in new[] { "ids", "keywords", "categories", "albums" })
    {
        var wanted = List(name);
        if (wanted.Length > 0)
            hits = hits.Where(item => (name == "ids" ? new[] { item.Id } : item.Values(name)).Intersect(wanted, StringComparer.OrdinalIgnoreCase).Any());
    }
    var creator = (string)query["creator"];
    if (!string.IsNullOrEmpty(creator)) hits = hits.Where(item => string.Equals(item.Text("creator"), creator, StringComparison.OrdinalIgnoreCase));
    var orientation = (string)query["orientation"];
    if (!string.IsNullOrEmpty(orientation)) hits = hits.Where(item => item.Orientation == orientation);
    return hits.ToList();
}

class Item(JsonObject node, string fileName, byte[] bytes)
{
    public JsonObject Node => node;
    public byte[] Bytes => bytes;
    public string Id => Text("id");
    public string Archive => Text("archive");
    public string MimeType => fileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? "image/png" : "image/jpeg";
    public (int Width, int Height) Size { get; } = ReadSize(bytes);
    public string Orientation => Size.Width > Size.Height ? "horizontal" : Size.Width < Size.Height ? "vertical" : "square";

    public string Text(string name) => node[name] is JsonValue value ? value.ToString() : "";

    public IEnumerable<string> Values(string name) => node[name] is JsonArray array ? array.Select(value => value.ToString()) : [];

    public string DownloadUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}/media/v1/{Archive}/download/{Id}";

    public JsonObject ToJson(HttpRequest request)
    {
        var json = node.DeepClone().AsObject();
        json["file"] = new JsonObject
        {
            ["originalFilename"] = fileName,
            ["mimeType"] = MimeType,
            ["width"] = Size.Width,
            ["height"] = Size.Height,
            ["size"] = bytes.Length
        };
        json["previews"] = new JsonObject { ["512"] = new JsonObject { ["url"] = DownloadUrl(request) } };
        json["links"] = new JsonObject { ["previewPage"] = $"{request.Scheme}://{request.Host}/media/v1/{Archive}/{Id}" };
        return json;
    }

    // Width and height from a PNG header or a JPEG start-of-frame marker; other files give 0 x 0.
    static (int, int) ReadSize(byte[] data)
    {
        if (data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            return (data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
        for (var i = 2; i + 9 < data.Length && data[0] == 0xFF && data[1] == 0xD8; i += 2 + (data[i + 2] << 8 | data[i + 3]))
        {
            if (data[i + 1] >= 0xC0 && data[i + 1] <= 0xC3)
                return (data[i + 7] << 8 | data[i + 8], data[i + 5] << 8 | data[i + 6]);
        }
        return (0, 0);
    }
}
