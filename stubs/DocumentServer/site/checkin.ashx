<%-- Stand-in for the document server, written from the client's calls: adds and checks in documents. --%>
<%@ WebHandler Class="DocumentServer.CheckInHandler, DocumentServer" %>
