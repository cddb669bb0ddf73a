/*
 * Builds the tutorial's UI under a Canvas around one ScriptTutorial, handing it the prompt texts
 * and the panels, labels and hand pointers it drives. Every button here names a ScriptTutorial
 * method, so each tap returns to the script. The six short prompts follow the objects below in
 * order: pods button and menu, field, brains popup, customer.
 */
using UnityEngine;
using static SceneBuilderScript;

// TutorialScene: the guided first farm, ending in 3_GameScene
public static class TutorialScene
{
    public static void Build()
    {
        GameObject root = Child(null, "Canvas");
        ScriptTutorial tutorial = root.AddComponent<ScriptTutorial>();
        // commandTexts has three entries and commandTextsMini has six, so one step index cannot
        // serve both arrays.
        tutorial.commandTexts = new string[]
        {
            "Welcome to your farm! The dead are hungry and only you can feed them.",
            "Grow pods on your fields, harvest them and sell them to your customers.",
            "Let's start: open the pods menu.",
        };
        tutorial.commandTextsMini = new string[]
        {
            "Open the pods menu",
            "Pick a pod",
            "Plant it on the field",
            "Wait for it to grow, then tap the field",
            "Collect the brains",
            "A customer is here: sell the brains",
        };
        // This must be set before the objective board below, which takes ObjectiveText[0] as its
        // starting text; an empty array would throw there.
        tutorial.ObjectiveText = new string[] { "Grow and sell your first pods" };

        // Like most panels below, this one is passed false, while ObjectiveBoard and Stats are
        // not; its continue button calls ContinueText.
        tutorial.GeneralTextGO = Child(root, "GeneralText", false);
        tutorial._commandText = Text(tutorial.GeneralTextGO, "CommandText");
        UIButton(tutorial.GeneralTextGO, "ContinueButton", tutorial, "ContinueText");

        tutorial.commandGOMini = Child(root, "CommandMini", false);
        tutorial._commandTextMini = Text(tutorial.commandGOMini, "CommandTextMini");

        tutorial.objectiveBoard = Child(root, "ObjectiveBoard");
        tutorial._objectiveText = Text(tutorial.objectiveBoard, "ObjectiveText", tutorial.ObjectiveText[0]);
        tutorial.objectiveCompleted = Text(root, "ObjectiveCompleted", "Objective completed!", false).gameObject;

        GameObject stats = Child(root, "Stats");
        tutorial._coins = Text(stats, "CoinsText");
        tutorial._gems = Text(stats, "GemsText");
        tutorial.coinsGo = Text(root, "CoinsReward", "+1000 coins", false).gameObject;
        tutorial.gemsGo = Text(root, "GemsReward", "+10 gems", false).gameObject;

        tutorial.buttonTutorialPods = UIButton(root, "PodsButton", tutorial, "OpenTutorialCrops");
        tutorial.cropTutorial = Child(root, "PodsMenu", false);
        tutorial.PickbuttonTutorialPods = UIButton(tutorial.cropTutorial, "PickPodButton", tutorial, "PickCropFunction");
        UIButton(tutorial.cropTutorial, "ClosePodsButton", tutorial, "CloseTutorialCrops");

        // The field the player works on: planting, growing and harvesting each move the tutorial on
        tutorial.handGameObject = Child(root, "Field", false);
        UIButton(tutorial.handGameObject, "FieldButton", tutorial, "TutorialUpdater");

        // Builds HandPointer1 to HandPointer5, each an empty child with a UI Image; the array
        // length sets the count.
        tutorial.handPointer = new GameObject[5];
        for (int i = 0; i < tutorial.handPointer.Length; i++)
        {
            tutorial.handPointer[i] = Child(root, "HandPointer" + (i + 1), false);
            tutorial.handPointer[i].AddComponent<UnityEngine.UI.Image>();
        }

        tutorial.brainCollectedPopUP = Child(root, "BrainsCollected", false);
        tutorial._brains = Text(tutorial.brainCollectedPopUP, "BrainsText");
        // The customer is itself a button calling OpenCustomerMenu, and the menu's offer of 100
        // brains is fixed text only.
        tutorial.customerGO = UIButton(root, "Customer", tutorial, "OpenCustomerMenu", false);
        tutorial.cutomerPopUPMenu = Child(root, "CustomerMenu", false);
        Text(tutorial.cutomerPopUPMenu, "OfferText", "I want to buy 100 brains");
        UIButton(tutorial.cutomerPopUPMenu, "SellButton", tutorial, "SellCustomerMenu");
        tutorial.TutorialCompleteGO = Child(root, "TutorialComplete", false);
        Text(tutorial.TutorialCompleteGO, "CompleteText", "Tutorial complete!");
        UIButton(tutorial.TutorialCompleteGO, "NextButton", tutorial, "NextLevel");
    }
}
