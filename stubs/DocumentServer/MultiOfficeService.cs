// Stand-in for the document server, written from the client's calls. The multi-office search
// service (melrilix.document.business.mowebservice/MultiOfficeService.asmx) over the clients and
// documents of the caller's account. Its query and result types are the client's own proxy types,
// compiled in from the client's files; the document and client search types come in two
// generated copies with the same member names, so the criteria and results go by member name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Web.Services.Protocols;
using MELRILIX.Document.ClientLogic;
using MELRILIX.Document.Services.Entity;

namespace DocumentServer
{
    [WebService(Namespace = Namespace)]
    [WebServiceBinding(Name = "MultiOfficeServiceSoap", Namespace = Namespace)]
    public class MultiOfficeService : ServiceBase
    {
        private const string Namespace = "http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService";

        /// <summary>
        /// Clients matching the criteria that are set (AND for Item1, OR for Item2); a positive
        /// RestrictClient caps the number of rows.
        /// </summary>
        [WebMethod]
        public ClientSearch[] SearchClient(ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictClient, string UserId)
        {
            return Run(false, (s, u) => Restrict(
                from c in s.Clients
                let office = s.Offices.First(o => o.OfficeId == c.OfficeId)
                where office.AccountId == u.AccountId && Matches(ClientConditions(ClientSearchData, c), SearchCriteriaData == SearchCriteria.Item2)
                orderby c.ClientName
                select ClientResult(s, c, office), RestrictClient));
        }

        [WebMethod]
        [SoapDocumentMethod(Namespace + "/SearchDocument", RequestNamespace = Namespace + "/SearchDocument", ResponseNamespace = Namespace + "/SearchDocument")]
        public DocumentSearch1[] SearchDocument(DocumentSearchEntity DocumentSearchData, ClientSearchEntity1 ClientSearchData, SearchCriteria1 SearchCriteriaData, short RestrictDocument, string UserId)
        {
            return Run(false, (s, u) => Restrict(FindDocuments<DocumentSearch1>(s, u, DocumentSearchData, ClientSearchData, SearchCriteriaData == SearchCriteria1.Item2), RestrictDocument));
        }

        /// <summary>
        /// As SearchDocument, within one office and company of the account.
        /// </summary>
        [WebMethod]
        public DocumentSearch[] SearchDocumentWithCheckPermission(int accountId, int officeId, string organizationCode, DocumentSearchEntity1 DocumentSearchData, ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictDocument, string UserId)
        {
            return Run(false, (s, u) =>
            {
                s.FindOrganization(s.FindOffice(officeId, u), organizationCode);
                return Restrict(FindDocuments<DocumentSearch>(s, u, DocumentSearchData, ClientSearchData, SearchCriteriaData == SearchCriteria.Item2)
                    .Where(r => r.do_OfficeId == officeId && r.do_organizationcode == organizationCode), RestrictDocument);
            });
        }

        private static IEnumerable<T> FindDocuments<T>(Store s, User u, object documentQuery, object clientQuery, bool any) where T : new()
        {
            return from d in s.Documents
                   let m = d.Metadata
                   let client = s.Clients.FirstOrDefault(c => c.ClientGuid == m.ClientGuid)
                   where m.Status != DocumentStatus.Deleted && m.AccountId == u.AccountId && client != null
                       && Matches(DocumentConditions(documentQuery, m), any) && Matches(ClientConditions(clientQuery, client), any)
                   orderby m.DisplayName
                   select DocumentResult<T>(m);
        }

        private static T[] Restrict<T>(IEnumerable<T> rows, short restrict)
        {
            return (restrict > 0 ? rows.Take(restrict) : rows).ToArray();
        }

        #region Criteria
        private static IEnumerable<bool?> DocumentConditions(object q, MetadataEntity m)
        {
            yield return Text(q, "do_title", m.DisplayName, true);
            yield return Text(q, "do_description", m.Description, true);
            yield return Text(q, "do_keyword", m.Keywords, true);
            yield return Text(q, "do_filename", m.FileName, true);
            yield return Text(q, "do_sourcefilename", m.SourceFileName, true);
            yield return Text(q, "ProjectID", m.ProjectId, true);
            yield return Text(q, "CreatedUserName", m.CreatedUser, true);
            yield return Text(q, "ModifiedUserName", m.ModifiedUser, true);
            yield return Text(q, "CheckOutUserName", m.CheckedoutUser, true);
            yield return Text(q, "do_year", m.Year, false);
            yield return Text(q, "DocumentGUID", m.DocumentGuid.ToString(), false);
            yield return Text(q, "do_organizationcode", m.OrganizationCode, false);
            yield return Text(q, "do_status", StatusLetter(m.Status), false);
            yield return Number(q, "do_OfficeId", m.OfficeId);
            yield return Number(q, "do_classCode", m.ClassCode);
            yield return Number(q, "do_subclassCode", m.SubclassCode);
            yield return Number(q, "do_version", m.Version);
            yield return Range(q, "do_createdFrom", "do_createdTo", m.CreatedDate);
            yield return Range(q, "do_modifiedFrom", "do_modifiedTo", m.LastModified);
            yield return Words(Get(q, "WordSearchData"), m);
        }

        /// <summary>
        /// The word search: the words of SearchText (a phrase in double quotes) in the document's
        /// name, keywords, description or latest file; any of them for type 1, all for type 2.
        /// </summary>
        private static bool? Words(object wordSearch, MetadataEntity m)
        {
            string text = Get(wordSearch, "SearchText") as string;
            string[] words = Regex.Matches(text ?? string.Empty, "\"[^\"]*\"|[^\\s\"]+").Cast<Match>().Select(w => w.Value.Trim('"')).Where(w => w.Trim().Length > 0).ToArray();
            if (words.Length == 0)
                return null;
            string file = Store.VersionFile(m);
            string body = m.DisplayName + "\n" + m.Keywords + "\n" + m.Description + "\n" + (File.Exists(file) ? File.ReadAllText(file) : string.Empty);
            Func<string, bool> found = w => body.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0;
            return Get(wordSearch, "SearchType").ToString() == "Item1" ? words.Any(found) : words.All(found);
        }

        private static IEnumerable<bool?> ClientConditions(object q, Client c)
        {
            yield return Text(q, "ClientID", c.ClientId, true);
            yield return Text(q, "Name1", c.ClientName, true);
            yield return Text(q, "co_clientGUID", c.ClientGuid.ToString(), false);
            yield return Text(q, "ClientGroupGUID", c.ClientGroupGuid.ToString(), false);
            yield return Text(q, "co_organizationcode", c.OrganizationCode, false);
            yield return Number(q, "co_OfficeId", c.OfficeId);
        }

        /// <summary>
        /// Unset criteria (empty text, -1 or 0, no date) do not count; with none set all match.
        /// </summary>
        private static bool Matches(IEnumerable<bool?> conditions, bool any)
        {
            List<bool> set = conditions.Where(c => c.HasValue).Select(c => c.Value).ToList();
            return set.Count == 0 || (any ? set.Contains(true) : !set.Contains(false));
        }

        private static bool? Text(object q, string name, string value, bool contains)
        {
            string text = Get(q, name) as string;
            return string.IsNullOrEmpty(text) ? (bool?)null : contains ? Store.Like(value, "%" + text) : string.Equals(value, text, StringComparison.OrdinalIgnoreCase);
        }

        private static bool? Number(object q, string name, int value)
        {
            object number = Get(q, name);
            return number == null || Convert.ToInt64(number) <= 0 ? (bool?)null : Convert.ToInt64(number) == value;
        }

        private static bool? Range(object q, string fromName, string toName, DateTime value)
        {
            DateTime from = (DateTime)(Get(q, fromName) ?? DateTime.MinValue), to = (DateTime)(Get(q, toName) ?? DateTime.MinValue);
            if (from == DateTime.MinValue && to == DateTime.MinValue)
                return null;
            return value >= from.Date && (to == DateTime.MinValue || value < to.Date.AddDays(1));
        }

        private static object Get(object target, string name)
        {
            PropertyInfo property = target == null ? null : target.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(target, null);
        }
        #endregion

        #region Results
        private static string StatusLetter(DocumentStatus status)
        {
            return "NIOLSHDTZ"[(int)status].ToString();
        }

        private static T DocumentResult<T>(MetadataEntity m) where T : new()
        {
            T r = new T();
            Set(r, "AccountID", m.AccountId); Set(r, "ClientID", m.ClientId); Set(r, "Name1", m.ClientName);
            Set(r, "DocumentID", m.DocumentGuid.ToString()); Set(r, "DocumentName", m.DisplayName);
            Set(r, "do_OfficeId", m.OfficeId); Set(r, "dc_officename", m.OfficeName);
            Set(r, "do_organizationcode", m.OrganizationCode); Set(r, "st_organizationname", m.OrganizationName);
            Set(r, "do_clientGUID", m.ClientGuid.ToString()); Set(r, "do_documentGUID", m.DocumentGuid.ToString());
            Set(r, "ProjectID", m.ProjectId); Set(r, "do_classCode", m.ClassCode); Set(r, "do_class", m.ClassName);
            Set(r, "do_subclassCode", m.SubclassCode); Set(r, "do_subclass", m.SubclassName);
            Set(r, "do_title", m.DisplayName); Set(r, "do_description", m.Description); Set(r, "do_keyword", m.Keywords);
            Set(r, "do_filename", m.FileName); Set(r, "do_sourcefilename", m.SourceFileName);
            Set(r, "do_filesize", Store.Kilobytes(m.Size)); Set(r, "do_version", m.Version); Set(r, "do_year", m.Year);
            Set(r, "do_status", StatusLetter(m.Status)); Set(r, "do_source", "ASHT"[(int)m.Source].ToString());
            Set(r, "CheckOutUserName", m.CheckedoutUser); Set(r, "do_checkoutdate", m.CheckedoutDate); Set(r, "do_expectreturn", m.ExpectedReturn);
            Set(r, "do_expirydate", m.ExpirationDate); Set(r, "do_pub_to_extranet", m.IsPublished ? 1 : 0);
            Set(r, "CreatedUserName", m.CreatedUser); Set(r, "do_created", m.CreatedDate);
            Set(r, "ModifiedUserName", m.ModifiedUser); Set(r, "do_modified", m.LastModified);
            Set(r, "do_caseware", m.IsCaseware ? "Y" : "N"); Set(r, "ClientNameID", m.ClientName + " (" + m.ClientId + ")");
            Set(r, "do_fastatuscode", m.TaskStatusCode); Set(r, "do_fastatusname", m.TaskStatusName); Set(r, "do_faassignedto", m.TaskAssignedToUserId);
            return r;
        }

        private static ClientSearch ClientResult(Store s, Client c, Office office)
        {
            ClientGroupEntity group = s.ClientGroups.FirstOrDefault(g => g.ClientGroupGuid == c.ClientGroupGuid);
            return new ClientSearch
            {
                AccountID = office.AccountId, ClientID = c.ClientId, Name1 = c.ClientName, co_clientGUID = c.ClientGuid.ToString(),
                co_OfficeId = c.OfficeId, dc_officename = office.Name, co_organizationcode = c.OrganizationCode,
                st_organizationname = s.FindOrganization(office, c.OrganizationCode).Name,
                ClientGroupGUID = group == null ? null : group.ClientGroupGuid.ToString(), ClientGroupName = group == null ? null : group.ClientGroupName,
                co_add_client_portal = (short)(c.HasPortal ? 1 : 0), InactiveFlag = (short)(c.IsActive ? 0 : 1), ActiveString = c.IsActive ? "Active" : "Inactive",
                co_filecount = s.Documents.Count(d => d.Metadata.ClientGuid == c.ClientGuid && d.Metadata.Status != DocumentStatus.Deleted),
                AddDate = c.Created, UpdateDate = c.Updated
            };
        }

        private static void Set(object target, string name, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property != null)
                property.SetValue(target, value == null ? null : Convert.ChangeType(value, property.PropertyType), null);
        }
        #endregion
    }
}
