<%@ Page Language="C#" AutoEventWireup="true" Inherits="MakePayment" %>
