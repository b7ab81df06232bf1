<%@ WebService Language="C#" Class="dget" %>
