<%-- Stand-in for the document server, written from the client's calls: sends copies of documents. --%>
<%@ WebHandler Class="DocumentServer.DownloadHandler, DocumentServer" %>
