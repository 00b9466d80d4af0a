// Stand-in for the document server, written from the client's calls. The project service
// (DocumentWebservice/Project.asmx) for the practice program: adds projects and lists clients and
// projects as XML.
using System;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;
using MELRILIX.Document.Services.Entity;

namespace DocumentServer
{
    [WebService(Namespace = "http://profxdocument/services/ProjectWebService")]
    [WebServiceBinding(Name = "ProjectSoap", Namespace = "http://profxdocument/services/ProjectWebService")]
    public class ProjectWebService : ServiceBase
    {
        /// <summary>
        /// Returns the new project's guid; the project id must be new for the client.
        /// </summary>
        [WebMethod]
        public string AddProject(string ClientGUID, string ProjectId, string ProjectName, DateTime PlannedDate)
        {
            return Run(true, (s, u) =>
            {
                Client client = s.FindClient(new Guid(ClientGUID), u);
                if (string.IsNullOrEmpty(ProjectId) || s.Projects.Any(p => p.ClientGuid == client.ClientGuid && string.Equals(p.ProjectId, ProjectId, StringComparison.OrdinalIgnoreCase)))
                    throw new ApplicationException("The project id \"" + ProjectId + "\" is empty or already used for " + client.ClientName + ".");
                ProjectEntity project = new ProjectEntity { ClientGuid = client.ClientGuid, ProjectGuid = Guid.NewGuid(), ProjectId = ProjectId, ProjectName = ProjectName, BudgetEndDate = PlannedDate };
                s.Projects.Add(project);
                return project.ProjectGuid.ToString();
            });
        }

        /// <summary>
        /// GUIDType "P": the project ListGUID; "C": the projects of the client ListGUID. The XML:
        /// Projects/Project[@ProjectGuid,@ProjectId,@ProjectName,@ClientGuid,@BudgetEndDate].
        /// </summary>
        [WebMethod]
        public string ProjectList(string ListGUID, string GUIDType)
        {
            return Run(false, (s, u) =>
            {
                Guid guid = new Guid(ListGUID);
                if (GUIDType == "C")
                    s.FindClient(guid, u);
                else if (GUIDType != "P")
                    throw new ApplicationException("Unknown list type " + GUIDType + ".");
                return new XElement("Projects",
                    from p in s.Projects
                    where (GUIDType == "P" ? p.ProjectGuid : p.ClientGuid) == guid && s.FindClient(p.ClientGuid, u) != null
                    orderby p.ProjectId
                    select new XElement("Project", new XAttribute("ProjectGuid", p.ProjectGuid), new XAttribute("ProjectId", p.ProjectId),
                        new XAttribute("ProjectName", p.ProjectName ?? string.Empty), new XAttribute("ClientGuid", p.ClientGuid),
                        new XAttribute("BudgetEndDate", p.BudgetEndDate))).ToString(SaveOptions.DisableFormatting);
            });
        }

        /// <summary>
        /// The office's active clients (with projectFilter only those that have projects):
        /// Clients/Client[@ClientGuid,@ClientId,@ClientName,@OrganizationCode].
        /// </summary>
        [WebMethod]
        public string ClientList(string officeId, bool projectFilter)
        {
            return Run(false, (s, u) =>
            {
                Office office = s.FindOffice(int.Parse(officeId), u);
                return new XElement("Clients",
                    from c in s.Clients
                    where c.OfficeId == office.OfficeId && c.IsActive && (!projectFilter || s.Projects.Any(p => p.ClientGuid == c.ClientGuid))
                    orderby c.ClientName
                    select new XElement("Client", new XAttribute("ClientGuid", c.ClientGuid), new XAttribute("ClientId", c.ClientId),
                        new XAttribute("ClientName", c.ClientName), new XAttribute("OrganizationCode", c.OrganizationCode))).ToString(SaveOptions.DisableFormatting);
            });
        }
    }
}
