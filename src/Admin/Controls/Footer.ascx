<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.Footer" %>
<hr />
<asp:Label id="feetorMesseger" runat="server" />
