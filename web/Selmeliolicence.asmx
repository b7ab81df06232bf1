<%@ WebService Language="C#" Class="Selmeliolicence" %>
