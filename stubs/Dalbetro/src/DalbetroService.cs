// Stand-in for the Dalbetro web service (the maker's account and sign-in service, which can't be had).
// Answers each action of DalbetroIntegration with the <status>/<id_user>/<message> elements it parses.
// Accounts registered through insertUserEmpresa are remembered (kept in a plain file) and the
// password checks answer from them; the reports (usage, opinions, recommendations, demo counts,
// training requests, uninstalls) are accepted and written to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace Dalbetro
{
    internal class DalbetroService
    {
        private class Account
        {
            public string Id;
            public string Mail;
            public string Password;
            public string Company = "";
        }

        private readonly string _dataFile;
        private readonly List<Account> _accounts = new List<Account>();
        private readonly object _lock = new object();

        public DalbetroService(string dataFile)
        {
            _dataFile = dataFile;
            if (File.Exists(_dataFile))
            {
                foreach (string line in File.ReadAllLines(_dataFile, Encoding.UTF8))
                {
                    string[] f = line.Split('\t');
                    if (f.Length >= 3)
                        _accounts.Add(new Account { Id = f[0], Mail = f[1], Password = f[2], Company = f.Length > 3 ? f[3] : "" });
                }
            }
        }

        public void AddUser(string id, string mail, string password)
        {
            lock (_lock)
            {
                _accounts.RemoveAll(a => a.Id == id || SameMail(a.Mail, mail));
                _accounts.Add(new Account { Id = id, Mail = mail, Password = password });
                Save();
            }
        }

        public string Answer(string query, out string contentType)
        {
            Dictionary<string, string> p = ParseQuery(query);
            string action = Get(p, "action");
            contentType = "text/xml; charset=utf-8";
            lock (_lock)
            {
                switch (action)
                {
                    case "checkUserPasswordByIdUser":
                        return Status(FindById(Get(p, "idUser"), Get(p, "password")) != null ? 1 : 0);
                    case "checkUserPasswordByMail":
                        return Status(FindByMail(Get(p, "mail"), Get(p, "password")) != null ? 1 : 0);
                    case "userExists":
                        return Status(_accounts.Any(a => SameMail(a.Mail, Get(p, "mail"))) ? 1 : 0);
                    case "idUserExists":
                        return Status(_accounts.Any(a => a.Id == Get(p, "idUser")) ? 1 : 0);
                    case "getUserMensajesPendientes":
                        // The stand-in holds no messages for anyone: a known account has 0 pending.
                        if (FindById(Get(p, "idUser"), Get(p, "password")) == null)
                            return Status(0);
                        return Result("<status>1</status><message>0</message>");
                    case "insertUserEmpresa":
                        return InsertUserEmpresa(p);
                    case "searchCompetencias":
                        contentType = "text/html; charset=utf-8";
                        return Page("Competences", "Search: " + Get(p, "strBusqueda")
                            + (FindById(Get(p, "idUser"), Get(p, "password")) != null ? " (signed in)" : ""));
                    case "menuUsuario":
                        contentType = "text/html; charset=utf-8";
                        Account user = FindById(Get(p, "idUser"), Get(p, "password"));
                        return Page("User menu", user != null ? user.Mail + " " + user.Company : "Wrong user or password");
                    case "tracesEmagRRHH":
                    case "contadorDemoEmagRRHH":
                        Report(action, p);
                        return Status(1);
                    case "insertOpinionEmagRRHH":
                        Report(action, p);
                        return Status(Get(p, "opinion") != "" ? 1 : 0);
                    case "recomiendaEmagRRHH":
                        Report(action, p);
                        return Status(IsMail(Get(p, "mail_user_destino")) ? 1 : 0);
                    case "insertSolicsEmagRRHH":
                        Report(action, p);
                        return Status(_accounts.Any(a => a.Id == Get(p, "idUser")) ? 1 : 0);
                    case "desinstalarEmagRRHH":
                        Report(action, p);
                        return Status(FindByMail(Get(p, "mail_user"), Get(p, "passw")) != null ? 1 : 0);
                    default:
                        return Result("<status>-1</status><message><![CDATA[Unknown action]]></message>");
                }
            }
        }

        // 1: a new account; 2: the known account of that mail, with the right password, updated;
        // -1: the mail is known with another password; -2: the mail is not valid.
        private string InsertUserEmpresa(Dictionary<string, string> p)
        {
            string mail = Get(p, "mail");
            string password = Get(p, "password");
            if (!IsMail(mail))
                return Status(-2);

            Account account = _accounts.FirstOrDefault(a => SameMail(a.Mail, mail));
            int status = 2;
            if (account == null)
            {
                int next = _accounts.Select(a => { int n; return int.TryParse(a.Id, out n) ? n : 0; }).DefaultIfEmpty(0).Max() + 1;
                account = new Account { Id = next.ToString(), Mail = mail, Password = password };
                _accounts.Add(account);
                status = 1;
            }
            else if (account.Password != password)
            {
                return Status(-1);
            }
            account.Company = Get(p, "empresa");
            Save();
            Console.WriteLine("insertUserEmpresa: " + mail + " -> " + account.Id + " (" + status + ")");
            return Result("<status>" + status + "</status><id_user><![CDATA[" + account.Id + "]]></id_user>");
        }

        private Account FindById(string id, string password)
        {
            return _accounts.FirstOrDefault(a => a.Id == id && a.Password == password);
        }

        private Account FindByMail(string mail, string password)
        {
            return _accounts.FirstOrDefault(a => SameMail(a.Mail, mail) && a.Password == password);
        }

        private static bool SameMail(string a, string b)
        {
            return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsMail(string mail)
        {
            return Regex.IsMatch(mail, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        private void Save()
        {
            File.WriteAllLines(_dataFile,
                _accounts.Select(a => a.Id + "\t" + a.Mail + "\t" + a.Password + "\t" + a.Company.Replace('\t', ' ')).ToArray(),
                new UTF8Encoding(false));
        }

        private static void Report(string action, Dictionary<string, string> p)
        {
            Console.WriteLine(action + ": " + string.Join(", ", p.Where(kv => kv.Key != "action" && !kv.Key.StartsWith("pass"))
                .Select(kv => kv.Key + "=" + kv.Value).ToArray()));
        }

        private static string Status(int status)
        {
            return Result("<status>" + status + "</status>");
        }

        private static string Result(string inner)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<result>" + inner + "</result>\n";
        }

        private static string Page(string title, string text)
        {
            return "<html><head><meta charset=\"utf-8\"><title>" + SecurityElement.Escape(title) + "</title></head><body><h3>"
                + SecurityElement.Escape(title) + "</h3><p>" + SecurityElement.Escape(text) + "</p></body></html>";
        }

        private static string Get(Dictionary<string, string> p, string name)
        {
            string value;
            return p.TryGetValue(name, out value) ? value : "";
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string key = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
                string value = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                p[key] = value;
            }
            return p;
        }
    }
}
