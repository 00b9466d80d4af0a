<%-- Stand-in for the document server, written from the client's calls: the sign-on service. --%>
<%@ WebService Class="DocumentServer.DeskTopSSOWebService, DocumentServer" %>
