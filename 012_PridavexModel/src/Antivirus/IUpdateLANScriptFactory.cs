/*
 * Builds a Script from an AVFeature, or updates an existing one.
 */
using System;

namespace Pridavex.Model.Antivirus
{
    public interface IUpdateLANScriptFactory
    {
        Script Create(AVFeature avFeature);
        Boolean Update(Script original, AVFeature avFeature);
    }
}
