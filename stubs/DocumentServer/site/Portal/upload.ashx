<%-- Stand-in for the document server, written from the client's calls: takes the files of the web-page controls. --%>
<%@ WebHandler Class="DocumentServer.PortalUploadHandler, DocumentServer" %>
