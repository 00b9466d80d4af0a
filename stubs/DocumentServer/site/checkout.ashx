<%-- Stand-in for the document server, written from the client's calls: checks documents out. --%>
<%@ WebHandler Class="DocumentServer.CheckOutHandler, DocumentServer" %>
