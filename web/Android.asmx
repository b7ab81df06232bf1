<%@ WebService Language="C#" Class="Android" %>
