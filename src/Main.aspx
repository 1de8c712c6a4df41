<%@ Page Language="C#" CodeBehind="Main.aspx.cs" Inherits="JalraNo.Feedsource.Web.Default" %>
