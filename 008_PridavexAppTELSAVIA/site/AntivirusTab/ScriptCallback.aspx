<%@ Page Language="C#" Inherits="Pridavex.App.TELSAVIA.AntivirusTab.ScriptCallback" %>
