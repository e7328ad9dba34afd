// A replacement for the app's backend (the Lornebex REST API that LornebexClient calls): an ASP.NET
// Core minimal API on 127.0.0.1 that answers every call the app makes, computed from data.json and
// from what the app wrote before, in the app's own wire form (the 003 models through Newtonsoft.Json).
// Tokens: the directory token the app sends to azureCheckByToken is the login (e-mail) itself; this
// server then issues its own bearer tokens and answers later calls for their user and profile.
using Lornebex.Models;
using Newtonsoft.Json;

namespace LornebexApi;

public static class Program
{
    public static void Main(string[] args) => Backend.Build(args).Run();
}

public static class Backend
{
    const string A = "/api/v1.0/";

    /// <summary>Builds the server; without --urls it listens on http://127.0.0.1:5080.</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var store = Store.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
        builder.Services.AddSingleton(store);
        var app = builder.Build();
        Map(app, store);
        return app;
    }

    /// <summary>Starts a server on url (port 0 picks a free port); its address is app.Urls.First().</summary>
    public static async Task<WebApplication> StartAsync(string url = "http://127.0.0.1:0")
    {
        var app = Build(["--urls", url]);
        await app.StartAsync();
        return app;
    }

    public static Store StoreOf(WebApplication app) => app.Services.GetRequiredService<Store>();

    static IResult Json(object model, int status = 200) =>
        Results.Content(JsonConvert.SerializeObject(model), "application/json", null, status);

    static async Task<T> Body<T>(HttpRequest request)
    {
        try { return JsonConvert.DeserializeObject<T>(await new StreamReader(request.Body).ReadToEndAsync()); }
        catch (JsonException) { return default; }
    }

    static void Map(WebApplication app, Store store)
    {
        // Runs f under the store's lock for the caller's session: 401 without a known token, 403 where a profile is needed and the token has none.
        IResult For(HttpRequest r, bool profile, Func<Session, IResult> f)
        {
            lock (store)
            {
                var s = store.SessionOf(r.Headers.Authorization.ToString());
                return s == null ? Results.StatusCode(401) : profile && s.Upc == null ? Results.StatusCode(403) : f(s);
            }
        }

        app.MapGet(A + "version", () => Json(store.Version));

        app.MapPost(A + "token/azureCheckByToken", async (HttpRequest r) =>
        {
            var login = await Body<string>(r);
            lock (store)
            {
                var user = store.Users.FirstOrDefault(u => !string.IsNullOrEmpty(login) && string.Equals(u.f_email, login, StringComparison.OrdinalIgnoreCase));
                if (user == null) return Results.StatusCode(401);
                if (user.f_status is UserStatus.Locked or UserStatus.Disabled) return Results.StatusCode(403);
                if (user.f_force_password_change == 1) return Results.StatusCode(409);
                return Json(store.Issue(user, null));
            }
        });

        app.MapPost(A + "token/updateToken", async (HttpRequest r) =>
        {
            var profile = await Body<ProfileModel>(r);
            return For(r, false, s =>
            {
                var upc = store.UserProfileCenters.FirstOrDefault(u => u.f_user_uid == s.User.f_uid && u.f_profile_uid == profile?.f_uid && u.f_enable);
                return upc == null ? Results.StatusCode(403) : Json(store.Issue(s.User, upc));
            });
        });

        app.MapGet(A + "studies", (HttpRequest r) => For(r, false, s =>
            Json(store.Studies.Where(st => store.StudyUids(s.User).Contains(st.f_uid)))));

        app.MapGet(A + "studies/{study:guid}/profiles", (HttpRequest r, Guid study) => For(r, false, s =>
            Json(store.Profiles.Where(p => p.f_study_uid == study &&
                store.UserProfileCenters.Any(u => u.f_user_uid == s.User.f_uid && u.f_profile_uid == p.f_uid && u.f_enable)))));

        app.MapGet(A + "upc", (HttpRequest r) => For(r, true, s => Json(s.Upc)));

        // The direct-form instances of the study and center (the caller's own, for a subject user); "incomplete": not yet Filled.
        IResult DirectForms(HttpRequest r, Guid study, Guid center, bool incomplete) => For(r, true, s =>
            Json(store.FormData.Where(d => store.Form(d.f_form_uid)?.f_type == FormType.Directform && d.f_study_uid == study && d.f_center_uid == center &&
                (s.Upc.f_subject_uid == null || d.f_subject_uid == s.Upc.f_subject_uid) && !(incomplete && d.f_status == FormDataStatus.Filled))));
        app.MapGet(A + "study/{study:guid}/center/{center:guid}/directForms", (HttpRequest r, Guid study, Guid center) => DirectForms(r, study, center, false));
        app.MapGet(A + "study/{study:guid}/center/{center:guid}/directForms/incomplete", (HttpRequest r, Guid study, Guid center) => DirectForms(r, study, center, true));

        app.MapGet(A + "menu", (HttpRequest r) => For(r, false, s => Json(store.Menu)));

        app.MapGet(A + "subjects/{subject:guid}", (HttpRequest r, Guid subject) => For(r, true, s =>
        {
            var model = store.Subject(subject);
            if (model == null) return Results.NotFound();
            return store.MaySee(s, model) ? Json(store.SubjectView(model)) : Json(new SubjectExtendedModel(), 403);
        }));

        app.MapPost(A + "formInstances", async (HttpRequest r) =>
        {
            var form = r.HasFormContentType ? await r.ReadFormAsync() : null;
            Guid G(string key) => Guid.TryParse(form?[key], out var g) ? g : Guid.Empty;
            return For(r, true, s =>
            {
                var subject = store.Subject(G("subjectId"));
                var def = store.Form(G("formId"));
                if (!store.MaySee(s, subject) || def == null) return Results.NotFound();
                var vd = G("visitDataId") != Guid.Empty ? store.VisitData.FirstOrDefault(v => v.f_uid == G("visitDataId")) : store.VisitDataFor(subject, G("visitId"));
                return vd == null ? Results.NotFound() : Json(store.NewFormData(def, subject, vd));
            });
        });

        // The form of an instance, or of a visit (instance) of a subject without one yet (404, read as null by the app, when unknown or not the caller's);
        // with answers to save, they are kept on the instance found or on a new one.
        IResult FormOf(HttpRequest r, Func<Session, (SubjectExtendedModel, FormExtendedModel, VisitDataExtendedModel, FormDataExtendedModel)?> find,
            IEnumerable<QuestionDataExtendedModel> save = null) => For(r, true, s =>
        {
            if (find(s) is not { } found) return Results.NotFound();
            var (subject, def, vd, fd) = found;
            if (def == null || !store.MaySee(s, subject)) return Results.NotFound();
            if (save != null)
            {
                fd ??= store.FormData.FirstOrDefault(d => def._is_repetitive != true && d.f_form_uid == def.f_uid && d.f_subject_uid == subject.f_uid && d.f_a_visit_uid == vd?.f_uid)
                    ?? store.NewFormData(def, subject, vd);
                store.SaveAnswers(fd, save);
            }
            return Json(store.FormView(def, subject, vd, fd));
        });
        (SubjectExtendedModel, FormExtendedModel, VisitDataExtendedModel, FormDataExtendedModel)? Instance(Guid uid)
        {
            var fd = store.FormData.FirstOrDefault(d => d.f_uid == uid);
            return fd == null ? null : (store.Subject(fd.f_subject_uid), store.Form(fd.f_form_uid), store.VisitData.FirstOrDefault(v => v.f_uid == fd.f_a_visit_uid), fd);
        }
        (SubjectExtendedModel, FormExtendedModel, VisitDataExtendedModel, FormDataExtendedModel)? InVisitInstance(Guid subject, Guid visitData, Guid form)
        {
            var vd = store.VisitData.FirstOrDefault(v => v.f_uid == visitData && v.f_subject_uid == subject);
            return vd == null ? null : (store.Subject(subject), store.Form(form), vd, null);
        }

        app.MapGet(A + "formInstances/{fd:guid}", (HttpRequest r, Guid fd) => FormOf(r, s => Instance(fd)));
        app.MapGet(A + "subjects/{subject:guid}/visits/{visit:guid}/forms/{form:guid}", (HttpRequest r, Guid subject, Guid visit, Guid form) =>
            FormOf(r, s => (store.Subject(subject), store.Form(form),
                store.VisitData.FirstOrDefault(v => v.f_subject_uid == subject && v.f_visit_uid == visit), null)));
        app.MapGet(A + "subjects/{subject:guid}/visitInstances/{vd:guid}/forms/{form:guid}", (HttpRequest r, Guid subject, Guid vd, Guid form) =>
            FormOf(r, s => InVisitInstance(subject, vd, form)));

        app.MapPut(A + "formInstances/{fd:guid}", async (HttpRequest r, Guid fd) =>
        {
            var answers = await Body<List<QuestionDataExtendedModel>>(r) ?? [];
            return FormOf(r, s => Instance(fd), answers);
        });
        app.MapPost(A + "subjects/{subject:guid}/visit/{visit:guid}/forms/{form:guid}/formInstances", async (HttpRequest r, Guid subject, Guid visit, Guid form) =>
        {
            var answers = await Body<List<QuestionDataExtendedModel>>(r) ?? [];
            return FormOf(r, s => store.Subject(subject) is { } m && store.MaySee(s, m) ? (m, store.Form(form), store.VisitDataFor(m, visit), null) : null, answers);
        });
        app.MapPost(A + "subjects/{subject:guid}/visitInstances/{vd:guid}/forms/{form:guid}/formInstances", async (HttpRequest r, Guid subject, Guid vd, Guid form) =>
        {
            var answers = await Body<List<QuestionDataExtendedModel>>(r) ?? [];
            return FormOf(r, s => InVisitInstance(subject, vd, form), answers);
        });

        // Direct forms: ?id={instance}&instanceId={node} or ?formId={form}&instanceId={node}; by formId the caller's instance of that form.
        (SubjectExtendedModel, FormExtendedModel, VisitDataExtendedModel, FormDataExtendedModel)? Direct(HttpRequest r, Session s)
        {
            if (Guid.TryParse(r.Query["id"], out var id))
                return Instance(id);
            Guid.TryParse(r.Query["formId"], out var form);
            Guid.TryParse(r.Query["instanceId"], out var node);
            var fd = store.FormData.FirstOrDefault(d => d.f_form_uid == form && d.f_a_node_uid == node && d.f_subject_uid == s.Upc.f_subject_uid);
            return (store.Subject(s.Upc.f_subject_uid), store.Form(form), null, fd);
        }
        app.MapGet(A + "directFormInstances", (HttpRequest r) => FormOf(r, s => Direct(r, s)));
        app.MapPut(A + "directFormInstances", async (HttpRequest r) =>
        {
            var answers = await Body<List<QuestionDataExtendedModel>>(r) ?? [];
            return FormOf(r, s => Direct(r, s), answers);
        });

        app.MapGet(A + "questions/{study:guid}", (HttpRequest r, Guid study) => For(r, true, s =>
            Json(store.Questions.Where(q => q.f_study_uid == study).Select(store.QuestionView))));
        app.MapGet(A + "listItems/{study:guid}", (HttpRequest r, Guid study) => For(r, true, s =>
            Json(store.Lists.Where(l => l.f_study_uid == study).SelectMany(l => l.Items))));
        app.MapGet(A + "questionData/{subject:guid}", (HttpRequest r, Guid subject) => For(r, true, s =>
            store.MaySee(s, store.Subject(subject)) ? Json(store.QuestionData.Where(a => a.f_subject_uid == subject)) : Json(Array.Empty<object>(), 403)));

        app.MapPost(A + "sendContactSupport", async (HttpRequest r) =>
        {
            var form = r.HasFormContentType ? await r.ReadFormAsync() : null;
            string email = form?["email"], message = form?["questionMessage"];
            lock (store)
            {
                if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(message)) return Json(false);
                store.SupportMessages.Add(new SupportMessage(email, form["studyName"], message, store.SessionOf(r.Headers.Authorization.ToString())?.User.f_uid));
                return Json(true);
            }
        });

        app.MapGet(A + "users", (HttpRequest r) => For(r, false, s => Json(s.User)));
        app.MapPut(A + "users", async (HttpRequest r) =>
        {
            var sent = await Body<UserExtendedModel>(r);
            return For(r, false, s =>
            {
                if (sent == null) return Json(false);
                s.User.f_timezone = sent.f_timezone;
                s.User.f_date_format = sent.f_date_format;
                s.User.f_time_format = sent.f_time_format;
                s.User.f_decimal_separator = sent.f_decimal_separator;
                return Json(true);
            });
        });
    }
}
