/*
 * Declares a callback type that receives a language name as a string.
 */
using System;

namespace Landevik.Common.Resources
{
    public delegate void OnLanguageChangeHandler(String language);
}
