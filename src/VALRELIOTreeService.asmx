<%@ WebService Language="C#" Class="VALRELIO.Services.Common.WebSite.VALRELIOTreeService" %>
