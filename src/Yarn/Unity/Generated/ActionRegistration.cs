#nullable disable
using System.CodeDom.Compiler;
using UnityEngine;
using Yarn;

namespace Yarn.Unity.Generated
{
    [GeneratedCode("YarnActionAnalyzer", "1.0.0.0")]
    public class ActionRegistration
    {
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void AddRegisterFunction()
        {
            global::Yarn.Unity.Actions.AddRegistrationMethod(new System.Action<global::Yarn.Unity.IActionRegistration, global::Yarn.Unity.RegistrationType>(RegisterActions));
        }

        [GeneratedCode("YarnActionAnalyzer", "1.0.0.0")]
        public static void RegisterActions(global::Yarn.Unity.IActionRegistration target, global::Yarn.Unity.RegistrationType registrationType)
        {
            target.AddFunction<float>("get_prestige", global::YarnBridge.GetPrestige);
            target.AddFunction<string, float>("get_relationship", global::YarnBridge.GetRelationship);
            target.AddFunction<string, bool>("has_flag", global::YarnBridge.HasFlag);
            target.AddCommandHandler<string>("unlock_achievement", global::YarnBridge.UnlockAchievement);
            target.AddFunction<string, bool>("has_completed_quest", global::YarnBridge.HasCompletedQuest);
            target.AddFunction<string, int>("quest_outcome", global::YarnBridge.GetQuestOutcome);
            target.AddFunction<string, string>("most_used_fabric_type", global::YarnBridge.GetMostUsedFabricType);
            target.AddFunction<string, string>("most_used_color", global::YarnBridge.GetMostUsedColor);
            target.AddFunction<string, string, bool>("has_item", global::YarnBridge.HasItem);
            target.AddCommandHandler<string, bool>("set_flag", global::YarnBridge.SetFlag);
            target.AddCommandHandler("skip_tutorial", global::YarnBridge.SkipTutorial);
            target.AddCommandHandler<string>("set_quest_outcome", global::YarnBridge.SetQuestOutcome);
            target.AddCommandHandler<int>("set_portrait_special", global::YarnBridge.SetPortraitSpecial);
            target.AddCommandHandler("set_portrait_happy", global::YarnBridge.SetPortraitHappy);
            target.AddCommandHandler("set_portrait_sad", global::YarnBridge.SetPortraitSad);
            target.AddCommandHandler("set_portrait_neutral", global::YarnBridge.SetPortraitNeutral);
            target.AddCommandHandler("set_portrait_kroq_happy", global::YarnBridge.SetPortraitKroqHappy);
            target.AddCommandHandler("set_portrait_kroq_sad", global::YarnBridge.SetPortraitKroqSad);
            target.AddCommandHandler("set_portrait_kroq_neutral", global::YarnBridge.SetPortraitKroqNeutral);
            target.AddCommandHandler("set_portrait_selafie_happy", global::YarnBridge.SetPortraitSelafieHappy);
            target.AddCommandHandler("set_portrait_selafie_sad", global::YarnBridge.SetPortraitSelafieSad);
            target.AddCommandHandler("set_portrait_selafie_neutral", global::YarnBridge.SetPortraitSelafieNeutral);
            target.AddCommandHandler("cat_return", global::YarnBridge.CatReturn);
            target.AddCommandHandler("cat_hiss", global::YarnBridge.CatHiss);
            target.AddCommandHandler("cat_leave", global::YarnBridge.CatLeave);
            target.AddCommandHandler("cat_pet", global::YarnBridge.CatPet);
            target.AddCommandHandler<float>("modify_relationship", global::YarnBridge.ModifyRelationship);
            target.AddCommandHandler<string>("unlock_fabric", global::YarnBridge.UnlockFabric);
            target.AddCommandHandler<string>("unlock_pattern", global::YarnBridge.UnlockPattern);
            target.AddCommandHandler<string>("unlock_accessory", global::YarnBridge.UnlockAccessory);
            target.AddCommandHandler<float>("add_prestige", global::YarnBridge.AddPrestige);
            target.AddCommandHandler<int>("add_gold", global::YarnBridge.AddGold);
            target.AddFunction<string, float>("get_variable", global::YarnBridge.GetVariable);
            target.AddCommandHandler<string, float>("set_variable", global::YarnBridge.SetVariable);
            target.AddCommandHandler<string, float>("modify_variable", global::YarnBridge.ModifyVariable);
            target.AddFunction<string>("poetic_poem", global::YarnBridge.PoeticPoem);
            target.AddFunction<string>("poetic_tag1", global::YarnBridge.PoeticTag1);
            target.AddFunction<string>("poetic_tag2", global::YarnBridge.PoeticTag2);
            target.AddFunction<string>("poetic_tag3", global::YarnBridge.PoeticTag3);
            target.RegisterFunctionDeclaration("get_prestige", typeof(float), new System.Type[0]);
            target.RegisterFunctionDeclaration("get_relationship", typeof(float), new[] { typeof(string) });
            target.RegisterFunctionDeclaration("has_flag", typeof(bool), new[] { typeof(string) });
            target.RegisterFunctionDeclaration("has_completed_quest", typeof(bool), new[] { typeof(string) });
            target.RegisterFunctionDeclaration("quest_outcome", typeof(int), new[] { typeof(string) });
            target.RegisterFunctionDeclaration("most_used_fabric_type", typeof(string), new[] { typeof(string) });
            target.RegisterFunctionDeclaration("most_used_color", typeof(string), new[] { typeof(string) });
            target.RegisterFunctionDeclaration("has_item", typeof(bool), new[] { typeof(string), typeof(string) });
            target.RegisterFunctionDeclaration("get_variable", typeof(float), new[] { typeof(string) });
            target.RegisterFunctionDeclaration("poetic_poem", typeof(string), new System.Type[0]);
            target.RegisterFunctionDeclaration("poetic_tag1", typeof(string), new System.Type[0]);
            target.RegisterFunctionDeclaration("poetic_tag2", typeof(string), new System.Type[0]);
            target.RegisterFunctionDeclaration("poetic_tag3", typeof(string), new System.Type[0]);
        }
    }
}
