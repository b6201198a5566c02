/*
 * Tests InputDataPacket's detail strings and ToString on fixed inputs built by the Packet helper.
 * The expected values set the rules. Runtime details are empty without runtime data; otherwise
 * they take the static language when it is non-empty, else the runtime one, plus the runtime
 * project type. Static details join language and project type with AND and drop empty parts.
 */
#region Using

using CommonFramework;
using Xunit;

#endregion

namespace CommonFramework.Tests
{
    public class InputDataPacketTests
    {
        /// <summary>
        /// Static data is set when either static argument is given, runtime data likewise.
        /// </summary>
        private static InputDataPacket Packet(string mainLanguage, string projectType, string currentLanguage, string currentProjectType)
        {
            InputDataPacket packet = new InputDataPacket();
            // When both arguments are null, StaticUserData stays unset; the same holds for
            // RuntimeUserData below. This lets rows test packets that lack one kind of user data.
            if (mainLanguage != null || projectType != null)
            {
                packet.StaticUserData = new StaticInformation { MainLanguage = mainLanguage, ProjectType = projectType };
            }
            if (currentLanguage != null || currentProjectType != null)
            {
                packet.RuntimeUserData = new RuntimeInformation { CurrentLanguage = currentLanguage, CurrentProjectType = currentProjectType };
            }
            return packet;
        }

        [Theory]
        [InlineData("VB", "Library", "CSharp", "Console", "VB AND Console")]
        [InlineData("", "Library", "CSharp", "Console", "CSharp AND Console")]
        [InlineData(null, null, "CSharp", null, "CSharp")]
        [InlineData(null, null, null, "Console", "Console")]
        [InlineData("VB", "Library", null, null, "")]
        public void CurrentExecutionDetailsPreferStaticLanguageAndNeedRuntimeData(string mainLanguage, string projectType, string currentLanguage, string currentProjectType, string expected)
        {
            // In the first row, the static language VB wins over CSharp, and Console comes from
            // the runtime data. In the last row no runtime data is set, so the result is empty
            // even though static values exist.
            Assert.Equal(expected, Packet(mainLanguage, projectType, currentLanguage, currentProjectType).GetCurrentExecutionAssemblyDetails());
        }

        [Theory]
        [InlineData("VB", "Library", "VB AND Library")]
        [InlineData("", "Library", "Library")]
        [InlineData(null, null, "")]
        public void StaticDetailsJoinLanguageAndProjectType(string mainLanguage, string projectType, string expected)
        {
            // Runtime values are fixed, so any non-empty result must come from the static data.
            // With both static arguments null, StaticUserData is null and an empty string is
            // expected.
            Assert.Equal(expected, Packet(mainLanguage, projectType, "CSharp", "Console").GetStaticAssemblyDetails());
        }

        [Fact]
        public void ToStringListsEveryPart()
        {
            InputDataPacket packet = Packet("VB", "Library", "CSharp", "Console");
            packet.RequestId = "r1";
            packet.SelectedText = "NullReferenceException";
            packet.ClientId = "c1";
            // The test relies on Properties being usable right after the object initializer,
            // without any assignment of its own.
            packet.StaticUserData.Properties["a"] = "1";
            packet.RuntimeUserData.Properties["b"] = "2";

            // Parts are separated by semicolons with no spaces. Each user-data block starts with
            // its label and " =". Its pairs follow " KVPs: " with a leading semicolon, matching
            // Utility.GetString in UtilityTests.
            Assert.Equal("Request: r1;Selected: NullReferenceException;ClientId: c1" +
                ";StaticData =;MainLang: VB;ProjType: Library; KVPs: ;a=1" +
                ";RuntimeData =;MainLang: CSharp;ProjType: Console; KVPs: ;b=2", packet.ToString());
        }
    }
}
