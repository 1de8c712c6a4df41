<%@ Page Language="C#" CodeBehind="Folder.aspx.cs" Inherits="JalraNo.Feedsource.Web.Folder" %>
