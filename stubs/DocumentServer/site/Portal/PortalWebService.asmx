<%-- Stand-in for the document server, written from the client's calls: the portal service of the web-page controls. --%>
<%@ WebService Class="DocumentServer.PortalWebService, DocumentServer" %>
