<%@ WebService Language="C#" Class="BioServcie" %>
