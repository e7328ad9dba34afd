// The data of the backend replacement (see Program.cs): the seed from data.json plus what the app
// writes (answers, new visit and form instances, settings, support messages) and the tokens issued.
using Lornebex.Models;
using Newtonsoft.Json;

namespace LornebexApi;

public record Session(UserExtendedModel User, UserProfileCenterModel Upc);

public record SupportMessage(string Email, string StudyName, string Message, Guid? UserUid);

public class Store
{
    public MobileVersionModel Version;
    public List<UserExtendedModel> Users;
    public List<StudyExtendedModel> Studies;
    public List<ProfileModel> Profiles;
    public List<CenterExtendedModel> Centers;
    public List<UserProfileCenterModel> UserProfileCenters;
    public List<SubjectExtendedModel> Subjects;
    public List<VisitExtendedModel> Visits;
    public List<ListExtendedModel> Lists;
    public List<QuestionExtendedModel> Questions;
    public List<FormExtendedModel> Forms;
    public List<VisitDataExtendedModel> VisitData;
    public List<FormDataExtendedModel> FormData;
    public List<QuestionDataExtendedModel> QuestionData;
    public List<MobileUrlModel> Menu;
    public List<SupportMessage> SupportMessages = new();
    public Dictionary<string, Session> Sessions = new();

    public static Store Load(string path)
    {
        var store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(path));
        foreach (var list in store.Lists)
            list.Items.ForEach(i => i.f_list_uid = list.f_uid);
        store.FormData.ForEach(store.Complete);
        store.QuestionData.ForEach(store.Complete);
        return store;
    }

    public static T Clone<T>(T model) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(model));

    public Session SessionOf(string authorization) =>
        authorization != null && authorization.StartsWith("Bearer ") && Sessions.TryGetValue(authorization[7..], out var s) ? s : null;

    /// <summary>A new token for the user (and the profile of upc, if given), returned on the user.</summary>
    public UserExtendedModel Issue(UserExtendedModel user, UserProfileCenterModel upc)
    {
        var token = Guid.NewGuid().ToString("N");
        Sessions[token] = new Session(user, upc);
        var result = Clone(user);
        result.f_login_token = token;
        result.f_profile_uid = upc?.f_profile_uid;
        result.f_center_uid = upc?.f_center_uid;
        result.f_subject_uid = upc?.f_subject_uid;
        result.f_user_profile_center_uid = upc?.f_uid;
        return result;
    }

    public IEnumerable<Guid> StudyUids(UserExtendedModel user) =>
        (user.f_study_list ?? "").Split(',').Select(s => Guid.TryParse(s, out var g) ? g : Guid.Empty);

    public CenterExtendedModel Center(Guid uid) => Centers.FirstOrDefault(c => c.f_uid == uid);
    public FormExtendedModel Form(Guid uid) => Forms.FirstOrDefault(f => f.f_uid == uid);
    public SubjectExtendedModel Subject(Guid? uid) => Subjects.FirstOrDefault(s => s.f_uid == uid);

    /// <summary>In the center of their profile, a subject user sees their own subject; a user without a subject sees the subjects of the center.</summary>
    public bool MaySee(Session s, SubjectExtendedModel subject) =>
        subject != null && s.Upc != null && s.Upc.f_center_uid == subject.f_center_uid && (s.Upc.f_subject_uid == null || s.Upc.f_subject_uid == subject.f_uid);

    public void Complete(FormDataExtendedModel fd)
    {
        var form = Form(fd.f_form_uid);
        var subject = Subject(fd.f_subject_uid);
        fd.f_form_des = form?.f_des;
        fd.f_form_id = form?.f_form_id;
        fd.f_study_uid = form?.f_study_uid ?? Guid.Empty;
        fd.f_center_uid = subject?.f_center_uid ?? Guid.Empty;
        fd.f_subject_id = subject?.f_subject_id;
        fd.f_visit_occurrence = VisitData.FirstOrDefault(v => v.f_uid == fd.f_a_visit_uid)?.f_occurrence;
    }

    public void Complete(QuestionDataExtendedModel a)
    {
        var fd = FormData.First(d => d.f_uid == a.f_a_form_uid);
        a.f_form_uid = fd.f_form_uid;
        a.f_visit_uid = fd.f_visit_uid;
        a.f_subject_uid = fd.f_subject_uid;
        a.f_study_uid = fd.f_study_uid;
        a.f_center_uid = fd.f_center_uid;
        a.f_a_visit_uid = fd.f_a_visit_uid ?? Guid.Empty;
        a.f_form_occurrence = fd.f_occurrence;
        a.f_visit_occurrence = fd.f_visit_occurrence;
    }

    public QuestionExtendedModel QuestionView(QuestionExtendedModel q)
    {
        var view = Clone(q);
        view.Lists = Lists.Where(l => l.f_uid == q.f_list_uid).Select(Clone).ToList();
        return view;
    }

    public VisitDataExtendedModel VisitDataFor(SubjectExtendedModel subject, Guid visitUid)
    {
        var vd = VisitData.FirstOrDefault(v => v.f_subject_uid == subject.f_uid && v.f_visit_uid == visitUid);
        if (vd == null)
            VisitData.Add(vd = new VisitDataExtendedModel { f_uid = Guid.NewGuid(), f_visit_uid = visitUid, f_subject_uid = subject.f_uid, f_occurrence = 1 });
        return vd;
    }

    /// <summary>A new instance of the form, numbered after the subject's instances of it in the same visit instance.</summary>
    public FormDataExtendedModel NewFormData(FormExtendedModel form, SubjectExtendedModel subject, VisitDataExtendedModel vd)
    {
        var fd = new FormDataExtendedModel
        {
            f_uid = Guid.NewGuid(), f_form_uid = form.f_uid, f_subject_uid = subject.f_uid, f_visit_uid = vd?.f_visit_uid ?? Guid.Empty,
            f_a_visit_uid = vd?.f_uid, f_a_node_uid = vd == null ? subject.f_uid : null,
            f_occurrence = FormData.Count(d => d.f_form_uid == form.f_uid && d.f_subject_uid == subject.f_uid && d.f_a_visit_uid == vd?.f_uid) + 1
        };
        Complete(fd);
        FormData.Add(fd);
        return fd;
    }

    public SubjectExtendedModel SubjectView(SubjectExtendedModel subject)
    {
        var view = Clone(subject);
        view.Center = Center(subject.f_center_uid);
        view.f_study_uid = view.Center.f_study_uid;
        view.Visits = Visits.Where(v => v.f_study_uid == view.f_study_uid).OrderBy(v => v.f_sortseq).Select(visit =>
        {
            var v = Clone(visit);
            v.Data = VisitData.FirstOrDefault(d => d.f_visit_uid == visit.f_uid && d.f_subject_uid == subject.f_uid);
            v.Forms = Forms.Where(f => f.f_visit_uid == visit.f_uid).Select(form =>
            {
                var instances = FormData.Where(d => d.f_form_uid == form.f_uid && d.f_subject_uid == subject.f_uid).OrderBy(d => d.f_occurrence).ToList();
                var item = FormSummary(form);
                if (form._is_repetitive == true)
                    item.RepetitiveForms = instances.Select(d => { var r = FormSummary(form); r.Data = d; r.DisplayTitle += " #" + d.f_occurrence; return r; }).ToList();
                else
                    item.Data = instances.FirstOrDefault();
                return item;
            }).ToList();
            return v;
        }).ToList();
        return view;
    }

    static FormExtendedModel FormSummary(FormExtendedModel f) => new()
    {
        f_uid = f.f_uid, f_study_uid = f.f_study_uid, f_visit_uid = f.f_visit_uid, f_form_id = f.f_form_id, f_des = f.f_des,
        DisplayTitle = f.f_des, Editable = f.Editable, _is_repetitive = f._is_repetitive, f_show_form_below = f.f_show_form_below
    };

    /// <summary>The form with its controls, their questions and the instance's answers, its visit (with subject and center) and data.</summary>
    public FormExtendedModel FormView(FormExtendedModel form, SubjectExtendedModel subject, VisitDataExtendedModel vd, FormDataExtendedModel fd)
    {
        var view = Clone(form);
        foreach (var control in view.Controls)
        {
            var question = Questions.FirstOrDefault(q => q.f_uid == control.f_question_uid);
            if (question == null)
                continue;
            control.Question = QuestionView(question);
            var answer = fd == null ? null : QuestionData.FirstOrDefault(a =>
                a.f_a_form_uid == fd.f_uid && a.f_question_uid == question.f_uid && a.f_section_uid == control.f_section_uid);
            control.Question.Data = answer;
            if (answer != null)
            {
                control.f_value = answer.f_value;
                control.Values = answer.Values;
            }
        }
        var visit = Visits.FirstOrDefault(v => v.f_uid == form.f_visit_uid);
        view.Visit = new VisitExtendedModel
        {
            f_uid = visit?.f_uid ?? Guid.Empty, f_des = visit?.f_des, f_study_uid = form.f_study_uid, f_subject_uid = subject.f_uid, Data = vd,
            Subject = new SubjectExtendedModel { f_uid = subject.f_uid, f_subject_id = subject.f_subject_id, f_center_uid = subject.f_center_uid, Center = Center(subject.f_center_uid) }
        };
        view.Data = fd;
        view.DisplayTitle = form.f_des;
        view.f_subject_uid = subject.f_uid;
        view.f_form_occurrance = fd?.f_occurrence;
        view.f_visit_occurrance = vd?.f_occurrence;
        return view;
    }

    /// <summary>Keeps the answers sent for a form instance (an answer is Filled when it has a value) and marks the instance Filled.</summary>
    public void SaveAnswers(FormDataExtendedModel fd, IEnumerable<QuestionDataExtendedModel> items)
    {
        foreach (var item in (items ?? []).Where(i => i.f_question_uid != Guid.Empty))
        {
            var answer = QuestionData.FirstOrDefault(a => a.f_a_form_uid == fd.f_uid &&
                (item.f_uid != Guid.Empty ? a.f_uid == item.f_uid : a.f_question_uid == item.f_question_uid && a.f_section_uid == item.f_section_uid));
            if (answer == null)
                QuestionData.Add(answer = new QuestionDataExtendedModel
                    { f_uid = Guid.NewGuid(), f_a_form_uid = fd.f_uid, f_question_uid = item.f_question_uid, f_section_uid = item.f_section_uid });
            answer.f_value = item.f_value;
            answer.Values = item.Values;
            answer.f_status = string.IsNullOrEmpty(item.f_value) && !(item.Values?.Count > 0) ? null : QuestionDataStatus.Filled;
            Complete(answer);
        }
        fd.f_status = FormDataStatus.Filled;
    }
}
