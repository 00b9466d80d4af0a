<%-- Stand-in for the document server, written from the client's calls: the project service. --%>
<%@ WebService Class="DocumentServer.ProjectWebService, DocumentServer" %>
