<%@ WebService Language="C#" Class="Admin.WebService.SciRecAdmin" %>
