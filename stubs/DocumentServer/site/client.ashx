<%-- Stand-in for the document server: the office's upkeep of its client list (not called by the client). --%>
<%@ WebHandler Class="DocumentServer.ClientHandler, DocumentServer" %>
