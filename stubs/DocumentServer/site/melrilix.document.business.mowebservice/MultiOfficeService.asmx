<%-- Stand-in for the document server, written from the client's calls: the multi-office search service. --%>
<%@ WebService Class="DocumentServer.MultiOfficeService, DocumentServer" %>
