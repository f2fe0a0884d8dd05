<%@ Application Inherits="Fenmefen.Net.MiniHomeBroker.GlobalApplication" %>
