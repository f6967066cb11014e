<%@ Application Language="C#" Inherits="Pridavex.App.TELSAVIA.TELSAVIAApplication" %>
