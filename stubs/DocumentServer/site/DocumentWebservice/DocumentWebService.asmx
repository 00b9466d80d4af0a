<%-- Stand-in for the document server, written from the client's calls: the document web service of the office. --%>
<%@ WebService Class="DocumentServer.DocumentWebService, DocumentServer" %>
