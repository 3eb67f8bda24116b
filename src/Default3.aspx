<%@ Page Language="C#" CodeFile="Default3.aspx.cs" Inherits="Default3" %>
