<%@ Application Codebehind="Global.asax.cs" Inherits="ElnoFen.MvcApplication" Language="C#" %>
