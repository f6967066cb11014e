<%@ Application Language="C#" Inherits="Pridavex.VSA2.Web.Global" %>
