/*
 * Holds the interface texts in static string arrays and fills them in English or Russian each time
 * Start runs. Other code reads the arrays through the class name. Because the arrays are static,
 * every instance shares one set, and the most recent fill wins. ApplyLanguage re-runs the same
 * selection and fill.
 */
using UnityEngine;

public class LManager : MonoBehaviour {
	
	/// <summary>
	/// 0 fills English and 1 fills Russian. Any other value leaves the new arrays with every entry
	/// null.
	/// </summary>
	public int chosenLanguage;
	
	//arrays with lists of words
	public static string[] Menu;
	/// <summary>
	/// Each array is indexed by position, and both language blocks must fill the same indices with
	/// matching meanings.
	/// </summary>
	public static string[] Shop;
	public static string[] myInterface;
	public static string[] miniGame;
	public static string[] wardrobe;
	public static string[] catMind;
	
	
	void Start()
	{
		// The language follows the stored choice where there is one, else the system setting,
		// Russian giving 1 and anything else 0; ApplyLanguage rebuilds the texts through here.
		if(PlayerPrefs.HasKey("MyLanguage"))
		{
			chosenLanguage = PlayerPrefs.GetInt("MyLanguage");
		}
		else if(Application.systemLanguage == SystemLanguage.Russian)
		{
			chosenLanguage = 1;
		}
		else
		{
			chosenLanguage = 0;
		}
		
		// Fresh arrays are allocated on every call. Code that kept a reference to an earlier array
		// still sees the old texts.
		Menu = new string[10];
		Shop = new string[10];
		myInterface = new string[18];
		miniGame = new string[10];
		wardrobe = new string[10];
		catMind = new string[30];
		
		// Some arrays are only partly filled: Shop up to 5, miniGame and wardrobe up to 7. Their
		// remaining slots stay null.
		if(chosenLanguage == 0)//English
		{
			Menu[0] = "Start New Game"; 
			Menu[1] = "Continue Game"; 
			Menu[2] = "Credits"; 
			Menu[3] = "Quit"; 
			Menu[4] = "RATE THIS GAME";
			Menu[5] = "Back"; 
			Menu[6] = "Play";
			Menu[7] = "Enter nickname"; 
			Menu[8] = "Disable sound"; 
			Menu[9] = "Enable sound"; 
			
			Shop[0] = "Shop";
			Shop[1] = "Beds";
			Shop[2] = "Basins";
			Shop[3] = "Poles";
			Shop[4] = "Toilets";
			Shop[5] = "Buy";
			
			// Labels ending in ": " leave room for a value after the space, and "\n" breaks button
			// captions across lines.
			myInterface[0] = "Nickname: ";
			myInterface[1] = "Satiety: ";
			myInterface[2] = "Happiness: ";
			myInterface[3] = "Liveliness: ";
			myInterface[4] = "Pour \nMilk";
			myInterface[5] = "Menu";
			myInterface[6] = "Hide \nMenu";
			myInterface[7] = "Clean \nToilet";
			myInterface[8] = "Give \n a \nToy";
			myInterface[9] = "Switch \nCamera";
			myInterface[10] = "Save \nand \nExit";
			myInterface[11] = "Unfortunately your kitten had been lack of your warmth, attention and care and that's why he ran away. Do not be disappointed, try to get another cat and take care of him better";
			myInterface[12] = "Level: ";
			myInterface[13] = "Stars: ";
			myInterface[14] = "Mini \nGames";
			myInterface[15] = "Mini \nGame \nOne";
			myInterface[16] = "Mini \nGame \nTwo";
			myInterface[17] = "Mini \nGame \nThree";
			
			miniGame[0] = "Lives: ";
			miniGame[1] = "High Score: ";
			miniGame[2] = "Score: ";
			miniGame[3] = "Rules: \nCatch fish \nDon't catch apples \nDon't miss fish";
			miniGame[4] = "Timer: ";
			miniGame[5] = "Rules: \nCatch meat \nDon't touch doors";
			miniGame[6] = "Attempts: ";
			miniGame[7] = "Rules: \nTry to guess\nwhat your\nkitten is thinking about";
			
			wardrobe[0] = "Wardrobe";
			wardrobe[1] = "Put On";
			wardrobe[2] = "Hats";
			wardrobe[3] = "Costumes";
			wardrobe[4] = "Reqired level: ";
			wardrobe[5] = " or more";
			wardrobe[6] = "Cat \nToys";
			wardrobe[7] = "Apply";
			
			// All 30 thoughts are filled in both languages, in the same order, so an index names
			// the same thought in either language.
			catMind[0] = "I want to eat";
			catMind[1] = "I want to drink";
			catMind[2] = "I want to sleep";
			catMind[3] = "I need to sharp \n my claws";
			catMind[4] = "My back itches";
			catMind[5] = "Praise me";
			catMind[6] = "I want to play \n in sandbox";
			catMind[7] = "I would climb \n up a tree";
			catMind[8] = "Where all mice";
			catMind[9] = "I want to watch TV";
			catMind[10] = "I want to tease the dog";
			catMind[11] = "where is aquarium";
			catMind[12] = "Pay attention to me";
			catMind[13] = "I love sweets";
			catMind[14] = "I want to go \n for a walk";
			catMind[15] = "That would be \n able to fly";
			catMind[16] = "Smells like sausages";
			catMind[17] = "I want a new hat";
			catMind[18] = "Where is a \n vacuum cleaner? О_о";
			catMind[19] = "I'm perfect";
			catMind[20] = "Why it's just me?";
			catMind[21] = "Share your food \n with me";
			catMind[22] = "Who would caress me";
			catMind[23] = "If I have fleas?";
			catMind[24] = "Do I have a master?";
			catMind[25] = "Where is my slave?";
			catMind[26] = "Even no slippers";
			catMind[27] = "I don't like to bathe";
			catMind[28] = "How old am I?";
			catMind[29] = "Why only milk?";
		}
		
		// Must mirror the English block index for index. A slot filled in only one language is
		// null in the other.
		if(chosenLanguage == 1)//Russian
		{
			Menu[0] = "Начать Новую Игру"; 
			Menu[1] = "Продолжить"; 
			Menu[2] = "Титры"; 
			Menu[3] = "Выход"; 
			Menu[4] = "Оставить отзыв об игре";
			Menu[5] = "Назад"; 
			Menu[6] = "Играть";
			Menu[7] = "Имя котенка"; 
			Menu[8] = "Оключить звук"; 
			Menu[9] = "Включить звук"; 
			
			Shop[0] = "Магазин";
			Shop[1] = "Кровати";
			Shop[2] = "Миски";
			Shop[3] = "Точилки";
			Shop[4] = "Туалеты";
			Shop[5] = "Купить";
			
			myInterface[0] = "Кличка: ";
			myInterface[1] = "Сытость: ";
			myInterface[2] = "Счастье: ";
			myInterface[3] = "Бодрость: ";
			myInterface[4] = "Налить \nМолока";
			myInterface[5] = "Меню";
			myInterface[6] = "Скрыть \nМеню";
			myInterface[7] = "Чистить \nТуалет";
			myInterface[8] = "Дать \nИгрушку";
			myInterface[9] = "Сменить \nКамеру";
			myInterface[10] = "Сохранить \nи \nВыйти";
			myInterface[11] = "К сожалению котенку не хватало от Вас тепла, внимания и заботы, поэтому он сбежал. Не расстраивайтесь, попробуйте завести еще одного котенка и ухаживать за ним должным образом.";
			myInterface[12] = "Уровень: ";
			myInterface[13] = "Звездочки: ";
			myInterface[14] = "Мини \nИгры";
			myInterface[15] = "Мини \nИгра \nОдин";
			myInterface[16] = "Мини \nИгра \nДва";
			myInterface[17] = "Мини \nИгра \nТри";
			
			miniGame[0] = "Жизни: ";
			miniGame[1] = "Макс. Счет: ";
			miniGame[2] = "Счет: ";
			miniGame[3] = "Правила: \nЛовить рыбу \nПропускать яблоки \nНе пропускать рыбу";
			miniGame[4] = "Таймер: ";
			miniGame[5] = "Правила: \nЛовить мясо \nНе трогать двери";
			miniGame[6] = "Попытки: ";
			miniGame[7] = "Правила: \nПопробуйте угадать\nо чем думает\nваш котенок";
			
			wardrobe[0] = "Гардероб";
			wardrobe[1] = "Надеть";
			wardrobe[2] = "Головные \nУборы";
			wardrobe[3] = "Костюмы";
			wardrobe[4] = "Требуется уровень: ";
			wardrobe[5] = " или выше";
			wardrobe[6] = "Игрушки";
			wardrobe[7] = "Применить";
			
			catMind[0] = "Хочу есть";
			catMind[1] = "Хочу пить";
			catMind[2] = "Хочу спать";
			catMind[3] = "Надо поточить когти";
			catMind[4] = "Спина чешится";
			catMind[5] = "Похвали меня";
			catMind[6] = "Хочу поиграть \n в песочнице";
			catMind[7] = "Залезть бы на дерево";
			catMind[8] = "Где все мыши?";
			catMind[9] = "Хочу посмотреть ТВ";
			catMind[10] = "Подразнить бы собаку";
			catMind[11] = "Почему нет аквариума?";
			catMind[12] = "Обрати на меня внимание";
			catMind[13] = "Я люблю сладости";
			catMind[14] = "Хочется гулять";
			catMind[15] = "Вот бы уметь летать";
			catMind[16] = "Пахнет сосисками";
			catMind[17] = "Хочу новую шапку";
			catMind[18] = "Где пылесос? О_о";
			catMind[19] = "Я идеален";
			catMind[20] = "Почему здесь только я?";
			catMind[21] = "Поделись едой";
			catMind[22] = "Кто бы погладил";
			catMind[23] = "Я не блохастый?";
			catMind[24] = "У меня есть хозяин?";
			catMind[25] = "Где мой раб?";
			catMind[26] = "Даже тапок нет";
			catMind[27] = "Не люблю мыться";
			catMind[28] = "Сколько мне лет?";
			catMind[29] = "Почему только \n молоко?";
		}
	}
	
	
	public void ApplyLanguage()
	{
		// Start chooses chosenLanguage again by its own rule and rebuilds every array, so
		// "MyLanguage" has to be stored before this call for a new choice to take effect.
		chosenLanguage = PlayerPrefs.GetInt("MyLanguage");
		Start();
	}
}
