// Stand-in for the document server, written from the client's calls. This is its data: one XML
// file (store.xml) in the data folder holding users, accounts, offices, organizations, clients,
// classes, cabinets, years, projects and documents with their history, and a files folder with
// one file per document version. Sessions live in memory. Every call takes the one lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;
using MELRILIX.Document.Services.Entity;

namespace DocumentServer
{
    [XmlRoot("DocumentServer")]
    public class Store
    {
        public AccountEntityList Accounts = new AccountEntityList();
        public List<Office> Offices = new List<Office>();
        public List<User> Users = new List<User>();
        public List<Client> Clients = new List<Client>();
        public ClientGroupEntityList ClientGroups = new ClientGroupEntityList();
        public ClassEntityList Classes = new ClassEntityList();
        public CabinetsEntityList Cabinets = new CabinetsEntityList();
        public YearEntityList Years = new YearEntityList();
        public ProjectEntityList Projects = new ProjectEntityList();
        public List<FileAssignedStatus> FileAssignedStatuses = new List<FileAssignedStatus>();
        public List<Document> Documents = new List<Document>();

        public static readonly object Sync = new object();
        public static Store Data;
        private static string _folder;
        private static readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private static readonly TimeSpan SessionTimeout = TimeSpan.FromHours(8);
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(Store));
        internal const string OrganizationsNamespace = "http://profxdocument/schemas/Organizations.xsd";

        #region Files
        /// <summary>
        /// Opens the data folder, copying the seed into it when it holds no store yet.
        /// </summary>
        public static void Open(string folder, string seedFolder)
        {
            _folder = folder;
            if (!File.Exists(Path.Combine(folder, "store.xml")))
            {
                foreach (string file in Directory.GetFiles(seedFolder, "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(folder, file.Substring(seedFolder.Length).TrimStart(Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
            }
            Load();
        }

        /// <summary>
        /// Reads the store file again; a call that fails half-way drops its changes this way.
        /// </summary>
        public static void Load()
        {
            using (FileStream stream = File.OpenRead(Path.Combine(_folder, "store.xml")))
                Data = (Store)_serializer.Deserialize(stream);
        }

        /// <summary>
        /// Written to a new file first, so a failed write leaves the last good store.
        /// </summary>
        public static void Save()
        {
            string file = Path.Combine(_folder, "store.xml");
            using (FileStream stream = File.Create(file + ".new"))
                _serializer.Serialize(stream, Data);
            File.Copy(file + ".new", file, true);
            File.Delete(file + ".new");
        }

        /// <summary>
        /// files/{document guid}/{version}{extension}; the extension is that of FileName, which
        /// a rename does not change.
        /// </summary>
        public static string VersionFile(MetadataEntity metadata)
        {
            return Path.Combine(_folder, "files", metadata.DocumentGuid.ToString(), metadata.Version + Path.GetExtension(metadata.FileName));
        }

        public static string ScanFile(string userId, string name)
        {
            if (string.IsNullOrEmpty(name) || name != Path.GetFileName(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new ApplicationException("Invalid scan document name.");
            return Path.Combine(_folder, "scan", userId, name);
        }
        #endregion

        #region Users and sessions
        public static string HashPassword(string userId, string password)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(userId.ToLowerInvariant() + "\n" + password)));
        }

        /// <summary>
        /// The client signs in as DOMAIN\user; the domain part is not ours to check.
        /// </summary>
        public static User Authenticate(string userId, string password)
        {
            userId = (userId ?? string.Empty).Substring((userId ?? string.Empty).LastIndexOf('\\') + 1);
            User user = Data.Users.FirstOrDefault(u => string.Equals(u.UserId, userId, StringComparison.OrdinalIgnoreCase));
            return user != null && user.PasswordHash == HashPassword(user.UserId, password ?? string.Empty) ? user : null;
        }

        public static string NewSession(User user)
        {
            string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            _sessions[token] = new Session { UserId = user.UserId, LastUsed = DateTime.Now };
            return token;
        }

        /// <summary>
        /// The user of a live session, which each use keeps alive; null when it has expired.
        /// </summary>
        public static User FindSession(string token)
        {
            Session session;
            if (token == null || !_sessions.TryGetValue(token, out session))
                return null;
            if (DateTime.Now - session.LastUsed > SessionTimeout)
            {
                _sessions.Remove(token);
                return null;
            }
            session.LastUsed = DateTime.Now;
            return Data.Users.FirstOrDefault(u => u.UserId == session.UserId);
        }

        public static User CheckSession(string token)
        {
            User user = FindSession(token);
            if (user == null)
                throw new ApplicationException("Your session has expired. Please sign in again.");
            return user;
        }
        #endregion

        #region Lookups
        public Office FindOffice(int officeId)
        {
            Office office = Offices.FirstOrDefault(o => o.OfficeId == officeId);
            if (office == null)
                throw new ApplicationException("Office " + officeId + " not found.");
            return office;
        }

        /// <summary>
        /// An office of another account is as good as missing to this user.
        /// </summary>
        public Office FindOffice(int officeId, User user)
        {
            Office office = FindOffice(officeId);
            if (office.AccountId != user.AccountId)
                throw new ApplicationException("You have no access to office " + officeId + ".");
            return office;
        }

        public Organization FindOrganization(Office office, string code)
        {
            Organization organization = office.Organizations.FirstOrDefault(o => o.Code == code);
            if (organization == null)
                throw new ApplicationException("Company " + code + " not found in office " + office.Name + ".");
            return organization;
        }

        public Client FindClient(Guid clientGuid, User user)
        {
            Client client = Clients.FirstOrDefault(c => c.ClientGuid == clientGuid);
            if (client == null)
                throw new ApplicationException("Client not found.");
            FindOffice(client.OfficeId, user);
            return client;
        }

        public Document FindDocument(Guid documentGuid, User user)
        {
            Document document = Documents.FirstOrDefault(d => d.Metadata.DocumentGuid == documentGuid && d.Metadata.Status != DocumentStatus.Deleted);
            if (document == null)
                throw new ApplicationException("Document not found.");
            FindOffice(document.Metadata.OfficeId, user);
            return document;
        }

        public IEnumerable<Client> ClientsOf(int officeId, string organizationCode)
        {
            return Clients.Where(c => c.IsActive && c.OfficeId == officeId && c.OrganizationCode == organizationCode).OrderBy(c => c.ClientName, StringComparer.OrdinalIgnoreCase);
        }
        #endregion

        #region Documents
        /// <summary>
        /// Fills the names that go with the codes and checks that client, class, subclass and
        /// project exist; a directory path new to the client is added to it when addDirectory.
        /// </summary>
        public void Complete(MetadataEntity metadata, User user, bool addDirectory)
        {
            // A tax return from the client's tax folder names no client: it stays with the office
            // and company it names until it is routed to a client.
            if (metadata.Source == DocumentSource.TaxDocument && metadata.ClientGuid == Guid.Empty)
            {
                Office taxOffice = FindOffice(metadata.OfficeId, user);
                metadata.OrganizationName = FindOrganization(taxOffice, metadata.OrganizationCode).Name;
                metadata.OfficeName = taxOffice.Name;
                metadata.AccountId = taxOffice.AccountId;
                metadata.FirmName = Accounts.First(a => a.AccountId == taxOffice.AccountId).FirmName;
                return;
            }
            Client client = FindClient(metadata.ClientGuid, user);
            Office office = FindOffice(client.OfficeId, user);
            Organization organization = FindOrganization(office, client.OrganizationCode);
            metadata.ClientId = client.ClientId;
            metadata.ClientName = client.ClientName;
            metadata.HasPortal = client.HasPortal;
            metadata.OfficeId = office.OfficeId;
            metadata.OfficeName = office.Name;
            metadata.OrganizationCode = organization.Code;
            metadata.OrganizationName = organization.Name;
            metadata.AccountId = office.AccountId;
            metadata.FirmName = Accounts.First(a => a.AccountId == office.AccountId).FirmName;

            ClassEntity documentClass = Classes.FirstOrDefault(c => c.OrganizationCode == organization.Code && c.ClassCode == metadata.ClassCode);
            SubclassEntity subclass = documentClass == null || documentClass.Subclasses == null ? null : documentClass.Subclasses.FirstOrDefault(s => s.SubclassCode == metadata.SubclassCode);
            if (subclass == null)
                throw new ApplicationException("Class " + metadata.ClassCode + " / subclass " + metadata.SubclassCode + " not found in company " + organization.Name + ".");
            metadata.ClassName = documentClass.ClassName;
            metadata.SubclassName = subclass.SubclassName;
            if (metadata.ExpirationDate == DateTime.MinValue && subclass.RetentionPeriod > 0)
                metadata.ExpirationDate = DateTime.Today.AddYears(subclass.RetentionPeriod);

            if (metadata.ProjectGuid != Guid.Empty)
            {
                ProjectEntity project = Projects.FirstOrDefault(p => p.ProjectGuid == metadata.ProjectGuid && p.ClientGuid == client.ClientGuid);
                if (project == null)
                    throw new ApplicationException("Project not found for client " + client.ClientName + ".");
                metadata.ProjectId = project.ProjectId;
                metadata.ProjectName = project.ProjectName;
                metadata.ProjectBudgetEndDate = project.BudgetEndDate;
            }

            string path = "\\" + (metadata.DocumentPath ?? string.Empty).Trim().Trim('\\');
            ClientDirectory directory = path == "\\" ? null : client.Directories.FirstOrDefault(d => string.Equals(d.Path, path, StringComparison.OrdinalIgnoreCase));
            if (path != "\\" && directory == null && addDirectory)
            {
                directory = new ClientDirectory { Code = client.Directories.Select(d => d.Code).DefaultIfEmpty(0).Max() + 1, Path = path, Caseware = metadata.IsCaseware };
                client.Directories.Add(directory);
                client.Updated = DateTime.Now;
            }
            metadata.DocumentPath = path;
            metadata.DirectoryCode = directory == null ? 0 : directory.Code;
        }

        public void AddHistory(Document document, DocumentHistoryAuditTypes type, string comments, string userId)
        {
            document.History.Add(new DocumentHistoryEntity
            {
                AuditId = Documents.Sum(d => d.History.Count) + 1,
                AuditType = type,
                AuditDate = DateTime.Now,
                AuditComments = comments ?? string.Empty,
                DocumentGuid = document.Metadata.DocumentGuid,
                DocumentUserId = userId,
                DocumentVersion = document.Metadata.Version,
                OrganizationCode = document.Metadata.OrganizationCode
            });
        }

        /// <summary>
        /// Locked or checked out to someone else: the document is not for this user to change.
        /// </summary>
        public static void CheckNotHeld(Document document, User user)
        {
            MetadataEntity metadata = document.Metadata;
            if (metadata.Status == DocumentStatus.Locked)
                throw new ApplicationException("The document " + metadata.DisplayName + " is locked.");
            if (metadata.Status == DocumentStatus.CheckedOut && !string.Equals(metadata.CheckedoutUser, user.UserId, StringComparison.OrdinalIgnoreCase))
                throw new ApplicationException("The document " + metadata.DisplayName + " is checked out by " + metadata.CheckedoutUser + ".");
        }

        public static MetadataEntity Copy(MetadataEntity metadata)
        {
            return (MetadataEntity)MetadataSerializer.Deserialize(MetadataSerializer.Serialize(metadata, typeof(MetadataEntity)), typeof(MetadataEntity));
        }

        /// <summary>
        /// The lists (a folder's documents, the search results) give the size as the grids show it:
        /// whole kilobytes, rounded up (1500 bytes give 2, 0 gives 0); the metadata keeps bytes.
        /// </summary>
        public static int Kilobytes(int bytes)
        {
            return (int)Math.Ceiling(bytes / 1024.0);
        }

        public static DocumentEntity ToEntity(MetadataEntity m)
        {
            return new DocumentEntity
            {
                DocumentGuid = m.DocumentGuid, ClientGuid = m.ClientGuid, OfficeId = m.OfficeId, FileName = m.FileName, DisplayName = m.DisplayName,
                State = m.State, Status = m.Status, Version = m.Version, LastModified = m.LastModified, LastDownloaded = m.LastDownloaded,
                CheckedOutUser = m.CheckedoutUser, ModifiedUser = m.ModifiedUser, CreatedUser = m.CreatedUser, IsPublished = m.IsPublished,
                Size = Kilobytes(m.Size), DocumentMode = DocumentMode.Server, IsCaseware = m.IsCaseware, ProjectGuid = m.ProjectGuid,
                DocumentPath = m.DocumentPath, DocumentId = m.DocumentId
            };
        }
        #endregion

        #region Clients
        public ClientEntity ToEntity(Client c, DateTime since)
        {
            return new ClientEntity
            {
                ClientGuid = c.ClientGuid, ClientId = c.ClientId, ClientName = c.ClientName, OrganizationCode = c.OrganizationCode,
                HasPortal = c.HasPortal, IsActive = c.IsActive, ClientTemplates = ClientTemplate(c, c.ClientName),
                State = !c.IsActive ? ClientState.Deleted : c.Created > since ? ClientState.New : since == DateTime.MinValue ? ClientState.UnChanged : ClientState.Modified
            };
        }

        /// <summary>
        /// The client's directories as the client's directory tree reads them:
        /// cl[@n] holding d[@n,@c,@cw], nested by path.
        /// </summary>
        public string ClientTemplate(Client client, string clientName)
        {
            XElement root = new XElement("cl", new XAttribute("n", clientName ?? client.ClientName));
            foreach (ClientDirectory directory in client.Directories.OrderBy(d => d.Path, StringComparer.OrdinalIgnoreCase))
            {
                XElement parent = root;
                foreach (string name in directory.Path.Trim('\\').Split('\\'))
                {
                    XElement element = parent.Elements("d").FirstOrDefault(d => (string)d.Attribute("n") == name);
                    if (element == null)
                        parent.Add(element = new XElement("d", new XAttribute("n", name), new XAttribute("cw", directory.Caseware)));
                    parent = element;
                }
                parent.SetAttributeValue("c", directory.Code);
                parent.SetAttributeValue("cw", directory.Caseware);
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// First letters of the clients' names in name order, a non-letter counting as A,
        /// e.g. "A,B,M".
        /// </summary>
        public string OrganizationTemplates(int officeId, string organizationCode)
        {
            return string.Join(",", ClientsOf(officeId, organizationCode)
                .Select(c => string.IsNullOrEmpty(c.ClientName) || !char.IsLetter(c.ClientName[0]) ? 'A' : char.ToUpperInvariant(c.ClientName[0]))
                .Distinct());
        }

        /// <summary>
        /// The text matches a LIKE pattern as the client sends it: % any run, _ any character,
        /// [..] a set, and an implied % at the end ("A" = starts with A, "%ab" = contains ab).
        /// </summary>
        public static bool Like(string text, string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
                return true;
            string regex = Regex.Replace(pattern, @"%|_|\[[^\]]*\]|[^%_\[]+", m => m.Value == "%" ? ".*" : m.Value == "_" ? "." : m.Value[0] == '[' ? m.Value : Regex.Escape(m.Value));
            return Regex.IsMatch(text ?? string.Empty, "^" + regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
        #endregion

        #region Organizations XML
        /// <summary>
        /// Accounts/Account/Office/Organization in the Organizations.xsd namespace, the layout the
        /// client saves as Organizations.XML: ClientsCount and Templates first, then the Config
        /// values, each value in the attribute after Name.
        /// </summary>
        public string OrganizationsXml(User user)
        {
            XNamespace ns = OrganizationsNamespace;
            return new XElement(ns + "Accounts",
                Accounts.Where(a => a.AccountId == user.AccountId).Select(a => new XElement(ns + "Account",
                    new XAttribute("AccountId", a.AccountId), new XAttribute("Name", a.FirmName),
                    Offices.Where(o => o.AccountId == a.AccountId).Select(o => new XElement(ns + "Office",
                        new XAttribute("OfficeId", o.OfficeId), new XAttribute("Name", o.Name),
                        new XAttribute("DocumentUrl", o.DocumentUrl), new XAttribute("Default", o.OfficeId == user.OfficeId),
                        o.Organizations.Select(g => new XElement(ns + "Organization",
                            new XAttribute("Code", g.Code), new XAttribute("Name", g.Name), new XAttribute("Default", g.Default),
                            new XElement(ns + "ClientsCount", ClientsOf(o.OfficeId, g.Code).Count()),
                            new XElement(ns + "Templates", OrganizationTemplates(o.OfficeId, g.Code)),
                            g.Configs.Select(c => new XElement(ns + "Config", new XAttribute("Name", c.Name), new XAttribute("Value", c.Value)))))))))
                ).ToString(SaveOptions.DisableFormatting);
        }
        #endregion
    }

    public class Session
    {
        public string UserId;
        public DateTime LastUsed;
    }

    public class User
    {
        [XmlAttribute] public string UserId;
        [XmlAttribute] public string PasswordHash;
        [XmlAttribute] public string FirstName;
        [XmlAttribute] public string LastName;
        [XmlAttribute] public int UserKey;
        [XmlAttribute] public int AccountId;
        /// <summary>The user's default office.</summary>
        [XmlAttribute] public int OfficeId;
    }

    public class Office
    {
        [XmlAttribute] public int AccountId;
        [XmlAttribute] public int OfficeId;
        [XmlAttribute] public string Name;
        [XmlAttribute] public string DocumentUrl;
        [XmlElement("Organization")] public List<Organization> Organizations = new List<Organization>();
    }

    public class Organization
    {
        [XmlAttribute] public string Code;
        [XmlAttribute] public string Name;
        [XmlAttribute] public bool Default;
        /// <summary>SYSCHECKOUTRETDAYS, SYSDEFCLASS and the other settings the client reads.</summary>
        [XmlElement("Config")] public List<Config> Configs = new List<Config>();
    }

    public class Config
    {
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Value;
    }

    public class Client
    {
        [XmlAttribute] public Guid ClientGuid;
        [XmlAttribute] public string ClientId;
        [XmlAttribute] public string ClientName;
        [XmlAttribute] public int OfficeId;
        [XmlAttribute] public string OrganizationCode;
        [XmlAttribute] public Guid ClientGroupGuid;
        [XmlAttribute] public bool HasPortal;
        [XmlAttribute] public bool IsActive = true;
        [XmlAttribute] public DateTime Created;
        [XmlAttribute] public DateTime Updated;
        [XmlElement("Directory")] public List<ClientDirectory> Directories = new List<ClientDirectory>();
    }

    public class ClientDirectory
    {
        [XmlAttribute] public int Code;
        /// <summary>Backslash path under the client, e.g. \Tax\2024.</summary>
        [XmlAttribute] public string Path;
        [XmlAttribute] public bool Caseware;
    }

    public class Document
    {
        public MetadataEntity Metadata;
        public DocumentHistoryEntityList History = new DocumentHistoryEntityList();
    }
}
