/*
 * Checks that Translation returns a non-null text for every value of each enum listed, calling the
 * matching GetText overload through reflection.
 */
using System;
using Kernel;
using Localization;
using Xunit;

namespace Tests
{
    public class TranslationTests
    {
        [Fact]
        public void EveryKeyOfEveryEnumHasAText()
        {
            Translation lTranslation = new Translation();
            // Kernel enums are listed too, so Translation needs a GetText overload for each of
            // them. If one is missing, GetMethod returns null and the Invoke call throws.
            Type[] lEnums = { typeof(Translation.FormTxt), typeof(Translation.MenuTxt), typeof(Translation.MessageTxt),
                              typeof(Translation.ColumnTxt), typeof(Translation.ButtonTxt), typeof(Translation.MiscTxt),
                              typeof(Translation.EnumTxt), typeof(Translation.KernelTxt), typeof(Kernel.Action.ActionPriority),
                              typeof(Project.ProjectStatus), typeof(Task.TaskKind) };
            foreach (Type lEnum in lEnums)
            {
                foreach (object lKey in Enum.GetValues(lEnum))
                {
                    // GetText is looked up by its single parameter type, so each enum value
                    // reaches its own overload.
                    string lText = (string)typeof(Translation).GetMethod("GetText", new[] { lEnum }).Invoke(lTranslation, new[] { lKey });
                    Assert.False(lText == null, lEnum.Name + "." + lKey + " has no text");
                }
            }
        }
    }
}
