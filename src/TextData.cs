using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Labels and word lists, one entry per language: 0 Russian, 1 English.
/// </summary>
public static class TextData
{
    public static int userLanguage = Application.systemLanguage == SystemLanguage.Russian ? 0 : 1;

    public static string[] next = { "Далее", "Next" };
    public static string[] wrong = { "Неверно", "Wrong" };
    public static string[] right = { "Верно", "Right" };
    public static string[] menu = { "Меню", "Menu" };
    public static string[] continue_ = { "Продолжить", "Continue" };
    public static string[] done = { "Готово", "Done" };
    public static string[] back = { "Назад", "Back" };
    public static string[] clickOnWord = { "Нажмите на новое слово", "Click on the new word" };

    public static List<string> wordsRussian = new List<string>
    {
        "дом", "кот", "лес", "мяч", "сыр", "окно", "река", "стол", "книга", "рыба",
        "луна", "гора", "чай", "снег", "хлеб", "ключ", "лампа", "цветок", "птица", "часы"
    };

    public static List<string>[] wordsArray =
    {
        wordsRussian,
        new List<string>
        {
            "house", "cat", "forest", "ball", "cheese", "window", "river", "table", "book", "fish",
            "moon", "mountain", "tea", "snow", "bread", "key", "lamp", "flower", "bird", "clock"
        }
    };
}
