<%-- Stand-in for the document server, written from the client's calls: takes scanned documents. --%>
<%@ WebHandler Class="DocumentServer.ScanHandler, DocumentServer" %>
