/*
 * Pins down three Utility helpers with table-driven cases. GetString joins a dictionary's pairs as
 * ;key=value, GetReadableStringFromCamelCase inserts spaces at case and digit boundaries, and
 * FunctionBreakup splits a method signature into return type, name and parameter list.
 */
#region Using

using System.Collections.Generic;
using CommonFramework;
using Xunit;

#endregion

namespace CommonFramework.Tests
{
    public class UtilityTests
    {
        [Theory]
        [InlineData(new[] { "k1", "v1", "k2", "v2" }, ";k1=v1;k2=v2")]
        [InlineData(new string[0], "")]
        [InlineData(null, null)]
        public void GetStringJoinsPairsWithLeadingSeparator(string[] keysAndValues, string expected)
        {
            // A null row leaves dict null, so GetString is checked on null input and expected to
            // return null, not an empty string.
            Dictionary<string, string> dict = null;
            if (keysAndValues != null)
            {
                dict = new Dictionary<string, string>();
                // The flat array alternates keys and values, so the loop steps by two. Each row
                // therefore has an even length.
                for (int i = 0; i < keysAndValues.Length; i += 2)
                {
                    dict.Add(keysAndValues[i], keysAndValues[i + 1]);
                }
            }
            Assert.Equal(expected, Utility.GetString(dict));
        }

        [Theory]
        [InlineData("HTMLParser", "HTML Parser")]
        [InlineData("camelCase", "camel Case")]
        [InlineData("abc123", "abc 123")]
        [InlineData("", null)]
        [InlineData(null, null)]
        public void CamelCaseSplitsAtEachBoundary(string str, string expected)
        {
            // Empty and null input both give null. A run of capitals stays together, so HTMLParser
            // splits only before the capital that starts the lowercase word.
            Assert.Equal(expected, Utility.GetReadableStringFromCamelCase(str));
        }

        /// <summary>
        /// Return type and name keep the leading space they had in the signature; with no modifier
        /// the return type has none. A signature without parentheses gives null return type and
        /// parameters, and the whole text becomes the name.
        /// </summary>
        [Theory]
        [InlineData("public static int Foo(int a)", " int", " Foo", "int a")]
        [InlineData("public string Name(int a, int b)", " string", " Name", "int a, int b")]
        [InlineData("private void Bar(string s)", " void", " Bar", "string s")]
        [InlineData("protected bool Baz()", " bool", " Baz", "")]
        [InlineData("int Foo(int a)", "int", " Foo", "int a")]
        [InlineData("public static int Foo", null, "public static int Foo", null)]
        public void FunctionBreakupSplitsSignature(string functionName, string returnType, string fName, string parameters)
        {
            string actualReturnType, actualName, actualParameters;
            Utility.FunctionBreakup(functionName, out actualReturnType, out actualName, out actualParameters);
            Assert.Equal(new[] { returnType, fName, parameters }, new[] { actualReturnType, actualName, actualParameters });
        }
    }
}
