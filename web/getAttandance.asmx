<%@ WebService Language="C#" Class="getAttandance" %>
