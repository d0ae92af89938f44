/*
 * Swaps the visible text of the app's UI between three languages at runtime. The constructor
 * builds one table that maps each string key to three texts, in the order English, traditional
 * Chinese, simplified Chinese. changeType takes a language code ("en", "zh-hk" or "cn") and calls
 * getLocalizedString once per label. It writes the results straight into UI Text components, or
 * stores them in public string fields for later use. On the same call it moves two elements
 * sideways, resizes two labels and toggles the privacy and terms objects between their English and
 * non-English forms. The table must be built before changeType runs, and the constructor
 * guarantees that by filling it when the component is created.
 */
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

/// <summary>
/// A Unity component whose inspector-assigned references must all be set before changeType is
/// called. Every GameObject field that changeType touches must carry a UI Text component. The only
/// exceptions are addToCartBtn and addToCartAdd, which are null-checked. GetComponent&lt;Text&gt;()
/// returns null when no Text is present, and reading .text on that null would throw partway through
/// the update.
/// </summary>
[System.Serializable]
public class languageChange : MonoBehaviour
{
	/// <summary>
	/// Indexed list of UI labels that changeType fills by position rather than by name, so each
	/// element's index is part of its identity. The highest index written is 115, so the array
	/// needs at least 116 elements or the method throws an IndexOutOfRangeException after earlier
	/// labels have already changed. Indices 4–6, 44, 61, 77, 78 and 103–106 are never written here
	/// and keep whatever text they have in the scene. Entries 0 and 1 also get their font size
	/// changed per language.
	/// </summary>
	public Text[] allType;
	public string[] engType;
	public string[] ChinTType;
	public string[] ChinSType;
	public string text1;
	/// <summary>
	/// Two-element array. Index 0 is shown only when the language is "en" and index 1 is shown for
	/// every other code, so exactly one of the pair is active after each changeType call.
	/// </summary>
	public GameObject[] privacy;
	/// <summary>
	/// Same two-element pattern as privacy: index 0 for "en", index 1 for any other language code,
	/// toggled in the same branch.
	/// </summary>
	public GameObject[] terms;
	/// <summary>
	/// changeType writes the localized "quantity" prefix ("Quantity: " in English) into this
	/// object's orderItemString. The reference must therefore be assigned, or the call throws at
	/// that point.
	/// </summary>
	public AccountPhotoPage game;
	/// <summary>
	/// Second positional label array. Only indices 0, 1, 2, 3, 6 and 8 are written, so it needs at
	/// least nine elements; entries 4, 5 and 7 are left untouched.
	/// </summary>
	public Text[] editString;
	/// <summary>
	/// Holds the "order" text with " #" appended. In English this becomes "Order: #", which is
	/// built from "Order:" plus " #".
	/// </summary>
	public string orderString;
	/// <summary>
	/// Filled from the table key "orderPirce", not "orderPrice". The stored English value is "Total
	/// Price: $", which ends with the currency sign.
	/// </summary>
	public string orderPrice;
	public string orderDetail;
	/// <summary>
	/// Set from the same key, "addToCartAddString", that also fills addToCartAddString, so both
	/// fields always hold the same text after a changeType call.
	/// </summary>
	public string addToCart;
	public string deliveryMethod;
	/// <summary>
	/// Looked up under the key "addProductFirstMsg", so the field name and the table key differ by
	/// the "Msg" suffix.
	/// </summary>
	public string addProductFirst;
	/// <summary>
	/// Stored value ends with ": " in every language (for example "Body Type: "), so the text that
	/// follows it sits after the separator.
	/// </summary>
	public string cartBodyType;
	/// <summary>
	/// Stored value ends with a newline in all three languages ("Next workout date:\n" in English),
	/// which puts anything appended to it on the following line.
	/// </summary>
	public string nextTrain;
	public string restFirst;
	public string forgetSuccess;
	/// <summary>
	/// Each menu_* object's Text gets the table entry whose key exactly matches the field name. For
	/// example, menu_login receives "LOG IN" when the language is "en".
	/// </summary>
	public GameObject menu_Welcome;
	public GameObject menu_News;
	public GameObject menu_Products;
	public GameObject menu_workouts;
	public GameObject menu_Setting;
	public GameObject menu_login;
	public GameObject menu_logout;
	public GameObject menu_profile;
	/// <summary>
	/// Only its local x coordinate is changed by changeType: 7 for "en" and -123 for any other
	/// code. Its y and z stay as placed in the scene.
	/// </summary>
	public GameObject cartNumCircle;
	/// <summary>
	/// Receives the "workOutHistory" text, and myOrderP below receives "myOrder", so these two
	/// labels use keys unrelated to their field names.
	/// </summary>
	public GameObject smallWorkP;
	public GameObject myOrderP;
	public GameObject workOut;
	public GameObject addToCartAdd;
	public string finishedWorkout;
	public string doneWorkout;
	public string finishLastDayFirst;
	/// <summary>
	/// Both title and content are stored as strings instead of being written to a Text here. The
	/// English title value contains literal quote characters inside the string.
	/// </summary>
	public string bodyTypeTitle;
	public string bodyTypeContent;
	/// <summary>
	/// Rich-text descriptions of the four body types. changeType copies the selected language's
	/// version of each into these fields. They come from the keys "t1Content", "t2Content",
	/// "s1Content" and "s2Content".
	/// </summary>
	public string t1Content;
	public string t2Content;
	public string s1Content;
	public string s2Content;
	/// <summary>
	/// Private per-language source texts for the four body-type descriptions, suffixed _eng, _chi
	/// and _cn. They embed Unity rich-text &lt;color&gt; tags and \n line breaks, so they render
	/// formatted only in a Text with rich text enabled. The constructor overwrites these with
	/// identical literals and then copies them into the table as three-element arrays.
	/// </summary>
	string t1_eng = "\n\n<color=#0F1E63FF>TAEYANG (T1) \nAccount for 17% of the total population:\nThe characters of lead, enthusiasm and strong appeal</color>\n\n\n<color=#000>Best match</color>\nTAEEUM (T2)\n\n\nT1, they possess a lot of desirable characteristics because T1 is rarely obese. However, the biggest problem is the upper and lower body ratio is not ideal and with low body flexibility. Due to their small range of motion, they look older and less dynamic.\n\n\n\n<color=#000>Features of TAEYANG (T1)</color> \nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. You desire to earn much money, dare to accept challenging tasks.\n2. You have a high-bridged nose, big ears, bright and piercing eyes.\n3. You easily feel tired after walking or standing for a long period of time .\n4. You like light food than greasy and stimulating food.\n5. You give expression of brave and dominant\n6. You like to express opinions, do not hide your ideas.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body.</color> \n\nHave you ever thought of, as a T1, having a sexy body shape with balance ratio of lower and upper body by the lower body stretching exercises? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nAs long as there is a set of specific physical training for T1, you can easily improve the ratio of your lower and upper body, as long as the flexibility. Moreover, it serves a strong anti-aging function.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
	string t1_chi = "\n\n<color=#0F1E63FF>T1 - 太陽人\n佔 17%，領袖型，熱情及感染力強，有主角的特質。</color>\n\n\n<color=#000>最佳配搭</color>\nT2 - 太陰人\n\n\n<color=#000>大家都想擁有的體質</color>\nT1很少被肥胖問題困擾，但最大問題是比例比較差而且柔軟度低，而視覺上動作也令人感覺較老較沒有活力。\n\n\n<color=#000>T1太陽人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n1. 你嚮往賺大錢，敢於挑戰富有冒險性的工作。\n2. 你有高鼻子，大耳朵，烔烔有神的雙眼。\n3. 你走路久了或長時間站立會容易感到疲累。\n4. 你喜歡清淡食物多於油膩及刺激食物。\n5. 你給別人的感覺勇敢而主導型。\n6. 你喜歡表逹意見，不隱藏自己的想法。\n\n\n\n<color=#000>TS20 體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為T1的你，進行下身的體質伸展運動時，可以極速令身體出現性感線條及平衡了上下身的比例，而在高度消脂的同時，體重不跌反升？\n\nT1只要有特定的體質運動幫助，便可以輕易改善身型比例及柔軟度問題，而且有很強的抗衰老功能。\n\n每種體質的特性都非常複雜，不能盡錄。訂購 TS20後，我們便會於 96 小時內聯絡預約到不同試點進行體質測試。";
	string t1_cn = "\n\n<color=#0F1E63FF>T1 - 太阳人\n占17%，领袖型，热情及感染力强，有主角的特质。</color>\n\n\n<color=#000 >最佳配搭</color>\nT2 - 太阴人\n\n\n<color=#000>大家都想拥有的体质</color>\nT1很少被肥胖问题困扰，但最大问题是比例比较差而且柔软度低，而视觉上动作也令人感觉较老较没有活力。\n\n\n<color=#000>T1太阳人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n1. 你向往赚大钱，敢于挑战富有冒险性的工作。\n2. 你有高鼻子，大耳朵，烔烔有神的双眼。 \n3. 你走路久了或长时间站立会容易感到疲累。\n4. 你喜欢清淡食物多于油腻及刺激食物。\n5. 你给别人的感觉勇敢而主导型。\n6. 你喜欢表逹意见，不隐藏自己的想法。\n\n\n\n<color=#000>TS20 体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n有否想过，身为T1的你，进行下身的体质伸展运时，可以极速令身体出现性感线条及平衡了上下身的比例，而在高度消脂的同时，体重不跌反升？\n\nT1只要有特定的体质运动帮助，便可以轻易改善身型比例及柔软度问题，而且有很强的抗衰老功能。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96 小时内联络预约到不同试点进行体质测试。";
	string t2_eng = "\n\n<color=#74A6D7FF>TAEEUM (T2) \nAccount for 12% of the total population: \nGenerous and friendly, role model of wife</color>\n\n\n<color=#000>Best match \nTAEYANG (T1)</color>\n\n\nT2 is as kind as angel internally, but physically, it is extremely easy to get obesity and rebound after diet.\n\n\n\n<color=#000>Features of TAEEUM (T2) </color>\nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. You keep silence most of the time and like preaching but the organization and logic are poor. Sometimes difficult for others to understand.\n2. As long as you start doing things habits, you adhere to in the end, not easily affected by the surrounding factors.\n3. You often got careless mistakes.\n4. When you completed a goal, you usually do not rush to develop the next goal.\n5. You have little desire for money.\n6. When someone does not agree with your point of view, you are easy to be persuaded at the beginning but will stay to your original point of view afterward.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body. </color>\n\nHave you ever thought of , as a T2, having an unprecedented body effect every day in the morning and without rebound by doing anaerobic and upper body exercise? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nSpecially programmed physical exercise and product are they key of T2 to have a perfect body shape and condition. In addition to easy access to a perfect figure, it put an end to the rebound problem.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
	string t2_chi = "\n\n<color=#74A6D7FF>太陰人(T2)\n佔12% : 簡單友善型，大方得體，擁有賢妻特質。</color>\n\n\n<color=#000>最佳配搭</color>\n太陽人(T1)\n\n\nT2有著天使般的善良性格，但是偏偏極容易肥胖，而且容易反彈。\n\n\n<color=#000>T2太陰人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n\n1.你多數時間沉默㝰言，喜歡說教但組織及邏輯較差，讓別人不明白。\n2.你做事習慣只要一開始，便會堅持到底，不容易受外界影響。\n3.常於細節位粗心大意及出錯。\n4.當你完成某個目標，通常不會急於制定下一個目標。\n5.你對金錢慾望不大，悠然自得。\n6.有人不同意你的觀點時，你初時容易被說服，事後卻會堅持觀點。\n\n\n\n<color=#000>TS20 體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為T2的你，進行帶氧及上身的體質運動時，每天都可以有前所未有的修身效果而且不會反彈，而在高度消脂的同時，體重不跌反升？\n\n指定的體質運動及產品就是 T2的身體鑰匙，除了輕易得到從未擁有過的完美身段之外，也輕易杜絕了反彈問題，內外兼備。\n\n每種體質的特性都非常複雜，不能盡錄。訂購 TS20後，我們便會於96小時內聯絡預約到不同試點進行體質測試。";
	string t2_cn = "\n\n<color=#74A6D7FF>太阴人(T2)\n占12% : 简单友善型，大方得体，拥有贤妻特质。</color>\n\n\n<color= #000>最佳配搭</color>\n太阳人(T1)\n\n\nT2有着天使般的善良性格，但是偏偏极容易肥胖，而且容易反弹。\n\n\n<color=# 000>T2太阴人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n\n1.你多数时间沉默㝰言，喜欢说教但组织及逻辑较差，让别人不明白。\n2.你做事习惯只要一开始，便会坚持到底，不容易受外界影响。\n3.常于细节位粗心大意及出错。\n4.当你完成某个目标，通常不会急于制定下一个目标。\n5.你对金钱欲望不大，悠然自得。\n6.有人不同意你的观点时，你初时容易被说服，事后却会坚持观点。\n\n\n\n<color=#000>TS20 体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n有否想过，身为T2的你，进行带氧及上身的体质运动时，每天都可以有前所未有的修身效果而且不会反弹，但在高度消脂的同时，体重不跌反升？\n\n指定的体质运动及产品就是T2的身体钥匙，除了轻易得到从未拥有过的完美身段之外，也轻易杜绝了反弹问题，内外兼备。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96小时内联络预约到不同试点进行体质测试。";
	string s1_eng = "\n\n<color=#C5AF00FF>SOYANG (S1)\nAccount for 44% of the total population:\nActive and cheerful, humble and sincere, always under the spotlight</color> \n\n\n<color=#000>Best match</color>\nSOEUM (S2)\n\n\nS1 is the most enviable body type. You are outgoing and passionate about exercises. Although you have a body with the highest flexibility to be in a good shape but you find it hard to keep.\n\n\n\n<color=#000>Features of SOYANG (S1) </color>\nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. You are with inverted triangle body shape, parts below the buttocks are thinner than the upper body.\n2. You eat fast and with the good appetite. You are easy to eat a lot of food and without resistance to them.\n3. You are easy to sweat, but do not feel particularly tired after sweating.\n4. When you achieve a goal, you usually act triumphantly, and unable to restrain to boast about your achievements.\n5. You got many ideas to achieve, but it is difficult to adhere to.\n6. If someone who does not agree with your point of view, you will persuade until they are convinced.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body. </color>\n\nHave you ever thought of, as an S1, making the lower body slender by the upper body exercise? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nAs long as S1 gets the right method, it is very easy to get a perfect body figure which everybody envious of. Also, TS20's shape maintenance training can perfectly solve the problem of rebound.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
	string s1_chi = "\n\n<color=#C5AF00FF>少陽人(S1)\n佔44% : 活潑開朗型，帶有真性情，最吸引人注意。</color>\n\n\n<color=#000>最佳配搭</color>\n少陰人(S2)\n\n\nS1最令人羡慕的身型，性格開朗幽默，外向運動型的你，先天有著可塑性最高的身型，但偏偏卻很難維持，也可能有暴食傾向！\n\n\n<color=#000>S1少陽人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n1.你的身材特徵呈倒三角，臀部以下比上半身較為單薄。\n2.你吃飯又急又快，胃口好，容易吃很多，對美食無抵抗力。\n3.你容易流汗，但流汗後也不感到特別累。\n4.當你實現了某個目標，通常會得意洋洋，向別人吹噓自己的成績。\n5.你什麼事情都想做，但很難堅持。\n6.有人不同意你的觀點時，你會把對方說服為止。\n\n\n<color=#000>TS20 體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為S1的你，進行下身的體質運動時，可以極速令上身出現性感線條，而在高度消脂的同時，體重不跌反升？\n\nS1只要用對方法就很容易得到羡煞旁人身段，而TS20 的體型維持訓練階段可以完全解決反彈的問題。\n\n每種體質的特性都非常複雜，不能盡錄。訂購 TS20後，我們便會於96小時內聯絡預約到不同試點進行體質測試。";
	string s1_cn = "\n\n<color=#C5AF00FF>少阳人(S1)\n占44% : 活泼开朗型，带有真性情，最吸引人注意。</color>\n\n\n <color=#000>最佳配搭</color>\n少阴人(S2)\n\n\nS1最令人羡慕的身型，性格开朗幽默，外向运动型的你，先天有着可塑性最高的身型，但偏偏却很难维持，也可能有暴食倾向！\n\n\n<color=#000>S1少阳人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n1.你的身材特征呈倒三角，臀部以下比上半身较为单薄。\n2.你吃饭又急又快，胃口好，容易吃很多，对美食无抵抗力。\n3.你容易流汗，但流汗后也不感到特别累。\n4.当你实现了某个目标，通常会得意洋洋，向别人吹嘘自己的成绩。\n5.你什么事情都想做，但很难坚持。\n6.有人不同意你的观点时，你会把对方说服为止。\n\n\n<color=#000>TS20 体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n否想过，身为S1的你，进行下身的体质运动时，可以极速令上身出现性感线条，而在高度消脂的同时，体重不跌反升？\n\nS1只要用对方法就很容易得到羡煞旁人身段，而TS20 的体型维持训练阶段可以完全解决反弹的问题。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96小时内联络预约到不同试点进行体质测试。";
	string s2_eng = "\n\n<color=#52BBB4FF>SOEUM (S2)\nAccount for 27% of the total population:\nDetail oriented and beautiful, classified as a dream lover</color>\n\n\n<color=#000>Best match\nSOYANG (S1)</color>\n\n\nS2 is often bothered by lower belly fat and puffiness problems. They are actually with the highest potential for having the perfect body line! ! !\n\n\n\n<color=#000>Features of SOEUM (S2) </color>\nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. Your hip and lower body are much developed than flat bladder and chest.\n2. You give an impression of calm, persistent and lonely.\n3. When you speak, you are calm, serious and logical, but often ramble.\n4. You are accustomed to doing things step by step and used to estimating the possible outcomes before developing the plans to reach that.\n5. When you encounter a new task, you are always uneasy and worried about not doing meticulous enough.\n6. You value family more than social activities.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body.</color> \n\nHave you ever thought of, as an S2, making the lower body slender by the upper body exercise? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nThe most enviable physical characteristics of S2: Once the perfect body is trained with all these exercises and products, it is easy to maintain.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
	string s2_chi = "\n\n<color=#52BBB4FF>少陰人(S2)\n佔27% : 文靜細心型而且美麗及賢慧，是夢中情人。</color>\n\n\n<color=#000>最佳配搭</color>\n少陽人(S1)\n\n\n<color=#000>S2常被下身肥胖及浮腫問題困擾嗎？</color>\n其實你是最有潛質鍛練出完美線條的體質！\n\n\n<color=#000>S2少陰人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n1.你的身材特徵是臀部及下半身比肩膀及胸部發達。\n2.你給他人的印象是冷靜、執著而且孤高。\n3.你說話時平靜認真，邏輯性好，但經常絮絮叨叨。\n4.你做事習慣先計算結果，再制定計劃，喜歡按步就班。\n5.遇到新工作時你總是忐忑不安，擔心做得不夠細緻，不夠盡善盡美。\n6.你重視家庭多於社交活動。\n\n\n\n<color=#000>TS20體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為S2的你，進行上身的體質運動時，可以極速令下身修長，而在高度消脂的同時，上圍及體重不跌反升？\n\n而S2體質最令人羡慕的特性是：一旦鍛鍊出完美身型後，很容易就可以維持身型。\n\n每種體質的特性都非常複雜，不能盡錄。訂購TS20後，我們便會於96小時內聯絡預約到不同試點進行體質測試。";
	string s2_cn = "\n\n<color=#52BBB4FF>少阴人(S2)\n占27% : 文静细心型而且美丽及贤慧，是梦中情人。</color>\n\n\n<color=#000>最佳配搭</color>\n少阳人(S1)\n\n\n<color=#000>S2常被下身肥胖及浮肿问题困扰吗？</color>\n其实你是最有潜质锻练出完美线条的体质！\n\n\n<color=#000>S2少阴人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n1.你的身材特征是臀部及下半身比肩膀及胸部发达。\n2.你给他人的印象是冷静、执着而且孤高。\n3.你说话时平静认真，逻辑性好，但经常絮絮叨叨。\n4.你做事习惯先计算结果，再制定计划，喜欢按步就班。\n5.遇到新工作时你总是忐忑不安，担心做得不够细致，不够尽善尽美。\n6 .你重视家庭多于社交活动。\n\n\n\n<color=#000>TS20体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n有否想过，身为S2的你，进行上身的体质运时，可以极速令下身修长，而在高度消脂的同时，上围及体重不跌反升？\n\n而S2体质最令人羡慕的特性是：一旦锻炼出完美身型后，很容易就可以维持身型。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96小时内联络预约到不同试点进行体质测试。";
	/// <summary>
	/// Label objects for body type and grade screens. bodyTypeTop, bodyTypeMenu and bodyTypeMe all
	/// read the single "bodyType" key. gradeMenu and gradeMe share "grade", so editing one table
	/// entry changes several labels at once.
	/// </summary>
	public GameObject bodyTypeTop;
	public GameObject bodyTypeFindMore;
	public GameObject bodyTypeMenu;
	public GameObject gradeMenu;
	public GameObject bodyTypeMe;
	public GameObject gradeMe;
	public GameObject myPounds;
	public GameObject cartTop;
	public GameObject cartTotal;
	public GameObject cartCheckout;
	public GameObject checkoutTop;
	public GameObject checkoutTotal;
	public GameObject checkoutName;
	public GameObject checkoutContactNo;
	public GameObject checkoutDelivery;
	public GameObject checkoutAddress;
	public GameObject ckBillingTo;
	public GameObject ckBillingContact;
	public GameObject ckBillingAddress;
	public GameObject ckSameAs;
	public GameObject ckpaymentInfo;
	public GameObject ckCreditCard;
	public GameObject ckSecurityCode;
	public GameObject ckPayNow;
	/// <summary>
	/// Reads the same "ckPayNow" key as ckPayNow, so the two pay buttons always show identical
	/// text.
	/// </summary>
	public GameObject ckPayNowPounds;
	/// <summary>
	/// Filled from the key "keepLogin"; the field name does not match the key.
	/// </summary>
	public GameObject keepMeLog;
	public GameObject takePhoto;
	/// <summary>
	/// One of only two GameObject references changeType null-checks before use, so this one may be
	/// left unassigned without stopping the update.
	/// </summary>
	public GameObject addToCartBtn;
	public string addToCartAddString;
	public string loginFirst;
	public string promotionCodeSuccess;
	public string promotionCodeFail;
	/// <summary>
	/// Its Text receives a single string that holds both switch labels separated by spaces ("off
	/// on" in English). The spacing is part of the stored value.
	/// </summary>
	public GameObject onoff;
	public GameObject promoCode;
	/// <summary>
	/// Stored from the key "readMore"; note the capital M in the key versus the lowercase field
	/// name.
	/// </summary>
	public string readmore;
	/// <summary>
	/// Two string fragments. In every language promoCodeDescript1 ends with an opening quote mark
	/// and promoCodeDescript2 begins with the closing one, so any text placed between them ends up
	/// quoted.
	/// </summary>
	public string promoCodeDescript1;
	public string promoCodeDescript2;
	public GameObject whatTSpounds;
	public GameObject gainTSpounds;
	public GameObject howTSpounds;
	public GameObject shareTSpounds;
	public GameObject inviteTSpounds;
	/// <summary>
	/// Message strings that changeType only stores; they are not written to any Text inside this
	/// class.
	/// </summary>
	public string noInternet;
	public string copiedToClipboard;
	public GameObject serverErrorMsg;
	public GameObject tryAgain;
	public GameObject editName;
	public GameObject editPw;
	public GameObject editPhone;
	public GameObject editAddress;
	public GameObject editSave;
	public string emailPwNotFill;
	public string emailPwIncorrect;
	public GameObject payPounds;
	/// <summary>
	/// Its Text receives the "availablePounds" entry, not "totalPounds". The "totalPounds" key is
	/// used for allType[46] instead.
	/// </summary>
	public GameObject totalPounds;
	public GameObject introTitle;
	public GameObject introDescript;
	public GameObject introMore;
	public GameObject introBtnText;
	/// <summary>
	/// allPounds reads the key "allPounds" and aPounds reads "aPounds". These differ from
	/// "totalPounds" and "availablePounds" even though the English texts overlap.
	/// </summary>
	public GameObject allPounds;
	public GameObject aPounds;
	public GameObject bubblePounds;
	/// <summary>
	/// Like cartNumCircle, only local x is set per language: 492 for "en" and 440 for any other
	/// code.
	/// </summary>
	public GameObject poundsInfoBtn;
	public GameObject waist;
	public GameObject weight;
	/// <summary>
	/// Both error strings are stored for the current language. In the English row the value is
	/// simply "Waist" or "Weight", while the other two rows hold full prompts.
	/// </summary>
	public string waistError;
	public string weightError;
	public GameObject downloadBtn;
	public GameObject uploadWeight;
	public string qrCodeNotFind;
	public GameObject newPassword;
	public GameObject confirmPassword;
	public GameObject newPasswordP;
	public GameObject confirmPasswordP;
	public GameObject enterOldPW;
	public GameObject confirmPW;
	public string pwIncorrect;
	public string pwIncorrectFormat;
	public string confirmIncorrect;
	public string fillUserName;
	public string failCreateOrder;
	public GameObject paymentRemark;
	/// <summary>
	/// Three long intro descriptions. Unlike the body-type texts, these are set only by their field
	/// initializers. That is enough, because C# runs field initializers before the constructor body
	/// that reads them for the "introDescript" entry.
	/// </summary>
	string introDes_chi = "TS20 體質運動，是結合四象體質，運動科學， 營養學，3種不同學説的配\n合而組成一項具備生活態度，健康，完美化體型的人體重生計劃。\n\n傳統運動科學只注重運動強化體型而缺乏飲食方案。而傳統營養學主要透\n過營養食療達至修身效果，而莫視運動對體型的改善。\n\nTS20 的概念就是一種顛覆舊式減肥方法的快速捷徑。 結合運動科學，營\n養學各有長短的修身理論，再加入四象體質把人體美學分類作重新調整，\n成為一種嶄新健美學。針對性為 4種不同體質的特性，利用嶄新運動模式\n和營養飲食去度身訂造一系列極速完美體型補完方案，以取代舊有單一化\n減肥、修身方法。令所有用家很容易和更有效快速地擁有健康的完美身形\n，創出體型運動新潮流。";
	string introDes_Eng = "The concept of TS20 is the short cut of the traditional slimming with the\nsubversive idea. The mixture of the best theories of Sports Science and\nModern Nutrition add-on with Sasang Constitutional Medicine (SCM)\nwhich define humans into four body type to become a brand new\naesthetics.\n\nTargeted for each body type by using the newest exercise’s method and\nthe eating treatment from nutrition to tailor-made a collection of the\nperfection of the body reborn program to replace the old traditional\nlose weight, slimming theories. To give a easy and quick solutions to\nusers to get the new healthy slim body correctly.";
	string introDes_cn = "TS20 体质运动，是结合四象体质，运动科学， 营养学，3种不同学说的配\n合而组成一项具备生活态度，健康，完美化体型的人体重生计划。\n\n传统运动科学只注重运动强化体型而缺乏饮食方案。而传统营养学主要透\n过营养食疗达至修身效果，而莫视运动对体型的改善。\n\nTS20 的概念就是一种颠覆旧式减肥方法的快速捷径。 结合运动科学，营\n养学各有长短的修身理论，再加入四象体质把人体美学分类作重新调整，\n成为一种崭新健美学。针对性为 4种不同体质的特性，利用崭新运动模式\n和营养饮食去度身订造一系列极速完美体型补完方案，以取代旧有单一化\n减肥、修身方法。令所有用家很容易和更有效快速地拥有健康的完美身形\n，创出体型运动新潮流。";
	/// <summary>
	/// The lookup table: string keys mapped to string[] values of length three. It is created and
	/// fully populated in the constructor, and getLocalizedString only reads it. Any key missing
	/// here yields a single space from the lookup.
	/// </summary>
	public Hash localizedString;
	
	/// <summary>
	/// Runs when Unity creates the component and builds the entire translation table. This is why
	/// getLocalizedString can be called from changeType without any separate initialisation step.
	/// </summary>
	public languageChange ()
	{
		// These assignments run after the field initializers, so the literals here are the
		// versions that end up in the table. They must stay above the Add calls that read them.
		t1_eng = "\n\n<color=#0F1E63FF>TAEYANG (T1) \nAccount for 17% of the total population:\nThe characters of lead, enthusiasm and strong appeal</color>\n\n\n<color=#000>Best match</color>\nTAEEUM (T2)\n\n\nT1, they possess a lot of desirable characteristics because T1 is rarely obese. However, the biggest problem is the upper and lower body ratio is not ideal and with low body flexibility. Due to their small range of motion, they look older and less dynamic.\n\n\n\n<color=#000>Features of TAEYANG (T1)</color> \nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. You desire to earn much money, dare to accept challenging tasks.\n2. You have a high-bridged nose, big ears, bright and piercing eyes.\n3. You easily feel tired after walking or standing for a long period of time .\n4. You like light food than greasy and stimulating food.\n5. You give expression of brave and dominant\n6. You like to express opinions, do not hide your ideas.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body.</color> \n\nHave you ever thought of, as a T1, having a sexy body shape with balance ratio of lower and upper body by the lower body stretching exercises? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nAs long as there is a set of specific physical training for T1, you can easily improve the ratio of your lower and upper body, as long as the flexibility. Moreover, it serves a strong anti-aging function.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
		t1_chi = "\n\n<color=#0F1E63FF>T1 - 太陽人\n佔 17%，領袖型，熱情及感染力強，有主角的特質。</color>\n\n\n<color=#000>最佳配搭</color>\nT2 - 太陰人\n\n\n<color=#000>大家都想擁有的體質</color>\nT1很少被肥胖問題困擾，但最大問題是比例比較差而且柔軟度低，而視覺上動作也令人感覺較老較沒有活力。\n\n\n<color=#000>T1太陽人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n1. 你嚮往賺大錢，敢於挑戰富有冒險性的工作。\n2. 你有高鼻子，大耳朵，烔烔有神的雙眼。\n3. 你走路久了或長時間站立會容易感到疲累。\n4. 你喜歡清淡食物多於油膩及刺激食物。\n5. 你給別人的感覺勇敢而主導型。\n6. 你喜歡表逹意見，不隱藏自己的想法。\n\n\n\n<color=#000>TS20 體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為T1的你，進行下身的體質伸展運動時，可以極速令身體出現性感線條及平衡了上下身的比例，而在高度消脂的同時，體重不跌反升？\n\nT1只要有特定的體質運動幫助，便可以輕易改善身型比例及柔軟度問題，而且有很強的抗衰老功能。\n\n每種體質的特性都非常複雜，不能盡錄。訂購 TS20後，我們便會於 96 小時內聯絡預約到不同試點進行體質測試。";
		t1_cn = "\n\n<color=#0F1E63FF>T1 - 太阳人\n占17%，领袖型，热情及感染力强，有主角的特质。</color>\n\n\n<color=#000 >最佳配搭</color>\nT2 - 太阴人\n\n\n<color=#000>大家都想拥有的体质</color>\nT1很少被肥胖问题困扰，但最大问题是比例比较差而且柔软度低，而视觉上动作也令人感觉较老较没有活力。\n\n\n<color=#000>T1太阳人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n1. 你向往赚大钱，敢于挑战富有冒险性的工作。\n2. 你有高鼻子，大耳朵，烔烔有神的双眼。 \n3. 你走路久了或长时间站立会容易感到疲累。\n4. 你喜欢清淡食物多于油腻及刺激食物。\n5. 你给别人的感觉勇敢而主导型。\n6. 你喜欢表逹意见，不隐藏自己的想法。\n\n\n\n<color=#000>TS20 体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n有否想过，身为T1的你，进行下身的体质伸展运时，可以极速令身体出现性感线条及平衡了上下身的比例，而在高度消脂的同时，体重不跌反升？\n\nT1只要有特定的体质运动帮助，便可以轻易改善身型比例及柔软度问题，而且有很强的抗衰老功能。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96 小时内联络预约到不同试点进行体质测试。";
		t2_eng = "\n\n<color=#74A6D7FF>TAEEUM (T2) \nAccount for 12% of the total population: \nGenerous and friendly, role model of wife</color>\n\n\n<color=#000>Best match \nTAEYANG (T1)</color>\n\n\nT2 is as kind as angel internally, but physically, it is extremely easy to get obesity and rebound after diet.\n\n\n\n<color=#000>Features of TAEEUM (T2) </color>\nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. You keep silence most of the time and like preaching but the organization and logic are poor. Sometimes difficult for others to understand.\n2. As long as you start doing things habits, you adhere to in the end, not easily affected by the surrounding factors.\n3. You often got careless mistakes.\n4. When you completed a goal, you usually do not rush to develop the next goal.\n5. You have little desire for money.\n6. When someone does not agree with your point of view, you are easy to be persuaded at the beginning but will stay to your original point of view afterward.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body. </color>\n\nHave you ever thought of , as a T2, having an unprecedented body effect every day in the morning and without rebound by doing anaerobic and upper body exercise? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nSpecially programmed physical exercise and product are they key of T2 to have a perfect body shape and condition. In addition to easy access to a perfect figure, it put an end to the rebound problem.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
		t2_chi = "\n\n<color=#74A6D7FF>太陰人(T2)\n佔12% : 簡單友善型，大方得體，擁有賢妻特質。</color>\n\n\n<color=#000>最佳配搭</color>\n太陽人(T1)\n\n\nT2有著天使般的善良性格，但是偏偏極容易肥胖，而且容易反彈。\n\n\n<color=#000>T2太陰人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n\n1.你多數時間沉默㝰言，喜歡說教但組織及邏輯較差，讓別人不明白。\n2.你做事習慣只要一開始，便會堅持到底，不容易受外界影響。\n3.常於細節位粗心大意及出錯。\n4.當你完成某個目標，通常不會急於制定下一個目標。\n5.你對金錢慾望不大，悠然自得。\n6.有人不同意你的觀點時，你初時容易被說服，事後卻會堅持觀點。\n\n\n\n<color=#000>TS20 體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為T2的你，進行帶氧及上身的體質運動時，每天都可以有前所未有的修身效果而且不會反彈，而在高度消脂的同時，體重不跌反升？\n\n指定的體質運動及產品就是 T2的身體鑰匙，除了輕易得到從未擁有過的完美身段之外，也輕易杜絕了反彈問題，內外兼備。\n\n每種體質的特性都非常複雜，不能盡錄。訂購 TS20後，我們便會於96小時內聯絡預約到不同試點進行體質測試。";
		t2_cn = "\n\n<color=#74A6D7FF>太阴人(T2)\n占12% : 简单友善型，大方得体，拥有贤妻特质。</color>\n\n\n<color= #000>最佳配搭</color>\n太阳人(T1)\n\n\nT2有着天使般的善良性格，但是偏偏极容易肥胖，而且容易反弹。\n\n\n<color=# 000>T2太阴人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n\n1.你多数时间沉默㝰言，喜欢说教但组织及逻辑较差，让别人不明白。\n2.你做事习惯只要一开始，便会坚持到底，不容易受外界影响。\n3.常于细节位粗心大意及出错。\n4.当你完成某个目标，通常不会急于制定下一个目标。\n5.你对金钱欲望不大，悠然自得。\n6.有人不同意你的观点时，你初时容易被说服，事后却会坚持观点。\n\n\n\n<color=#000>TS20 体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n有否想过，身为T2的你，进行带氧及上身的体质运动时，每天都可以有前所未有的修身效果而且不会反弹，但在高度消脂的同时，体重不跌反升？\n\n指定的体质运动及产品就是T2的身体钥匙，除了轻易得到从未拥有过的完美身段之外，也轻易杜绝了反弹问题，内外兼备。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96小时内联络预约到不同试点进行体质测试。";
		s1_eng = "\n\n<color=#C5AF00FF>SOYANG (S1)\nAccount for 44% of the total population:\nActive and cheerful, humble and sincere, always under the spotlight</color> \n\n\n<color=#000>Best match</color>\nSOEUM (S2)\n\n\nS1 is the most enviable body type. You are outgoing and passionate about exercises. Although you have a body with the highest flexibility to be in a good shape but you find it hard to keep.\n\n\n\n<color=#000>Features of SOYANG (S1) </color>\nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. You are with inverted triangle body shape, parts below the buttocks are thinner than the upper body.\n2. You eat fast and with the good appetite. You are easy to eat a lot of food and without resistance to them.\n3. You are easy to sweat, but do not feel particularly tired after sweating.\n4. When you achieve a goal, you usually act triumphantly, and unable to restrain to boast about your achievements.\n5. You got many ideas to achieve, but it is difficult to adhere to.\n6. If someone who does not agree with your point of view, you will persuade until they are convinced.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body. </color>\n\nHave you ever thought of, as an S1, making the lower body slender by the upper body exercise? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nAs long as S1 gets the right method, it is very easy to get a perfect body figure which everybody envious of. Also, TS20's shape maintenance training can perfectly solve the problem of rebound.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
		s1_chi = "\n\n<color=#C5AF00FF>少陽人(S1)\n佔44% : 活潑開朗型，帶有真性情，最吸引人注意。</color>\n\n\n<color=#000>最佳配搭</color>\n少陰人(S2)\n\n\nS1最令人羡慕的身型，性格開朗幽默，外向運動型的你，先天有著可塑性最高的身型，但偏偏卻很難維持，也可能有暴食傾向！\n\n\n<color=#000>S1少陽人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n1.你的身材特徵呈倒三角，臀部以下比上半身較為單薄。\n2.你吃飯又急又快，胃口好，容易吃很多，對美食無抵抗力。\n3.你容易流汗，但流汗後也不感到特別累。\n4.當你實現了某個目標，通常會得意洋洋，向別人吹噓自己的成績。\n5.你什麼事情都想做，但很難堅持。\n6.有人不同意你的觀點時，你會把對方說服為止。\n\n\n<color=#000>TS20 體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為S1的你，進行下身的體質運動時，可以極速令上身出現性感線條，而在高度消脂的同時，體重不跌反升？\n\nS1只要用對方法就很容易得到羡煞旁人身段，而TS20 的體型維持訓練階段可以完全解決反彈的問題。\n\n每種體質的特性都非常複雜，不能盡錄。訂購 TS20後，我們便會於96小時內聯絡預約到不同試點進行體質測試。";
		s1_cn = "\n\n<color=#C5AF00FF>少阳人(S1)\n占44% : 活泼开朗型，带有真性情，最吸引人注意。</color>\n\n\n <color=#000>最佳配搭</color>\n少阴人(S2)\n\n\nS1最令人羡慕的身型，性格开朗幽默，外向运动型的你，先天有着可塑性最高的身型，但偏偏却很难维持，也可能有暴食倾向！\n\n\n<color=#000>S1少阳人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n1.你的身材特征呈倒三角，臀部以下比上半身较为单薄。\n2.你吃饭又急又快，胃口好，容易吃很多，对美食无抵抗力。\n3.你容易流汗，但流汗后也不感到特别累。\n4.当你实现了某个目标，通常会得意洋洋，向别人吹嘘自己的成绩。\n5.你什么事情都想做，但很难坚持。\n6.有人不同意你的观点时，你会把对方说服为止。\n\n\n<color=#000>TS20 体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n否想过，身为S1的你，进行下身的体质运动时，可以极速令上身出现性感线条，而在高度消脂的同时，体重不跌反升？\n\nS1只要用对方法就很容易得到羡煞旁人身段，而TS20 的体型维持训练阶段可以完全解决反弹的问题。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96小时内联络预约到不同试点进行体质测试。";
		s2_eng = "\n\n<color=#52BBB4FF>SOEUM (S2)\nAccount for 27% of the total population:\nDetail oriented and beautiful, classified as a dream lover</color>\n\n\n<color=#000>Best match\nSOYANG (S1)</color>\n\n\nS2 is often bothered by lower belly fat and puffiness problems. They are actually with the highest potential for having the perfect body line! ! !\n\n\n\n<color=#000>Features of SOEUM (S2) </color>\nIf you said \"Yes\" to at least 4 of the following questions, you will most likely be ..... \n\n1. Your hip and lower body are much developed than flat bladder and chest.\n2. You give an impression of calm, persistent and lonely.\n3. When you speak, you are calm, serious and logical, but often ramble.\n4. You are accustomed to doing things step by step and used to estimating the possible outcomes before developing the plans to reach that.\n5. When you encounter a new task, you are always uneasy and worried about not doing meticulous enough.\n6. You value family more than social activities.\n\n\n\n<color=#000>TS20 exercise and products can be effective reduce physical congenital defects and add the advantages to your body.</color> \n\nHave you ever thought of, as an S2, making the lower body slender by the upper body exercise? Or, while a large amount of cellulite is burning, the body weight does not fall but rise?\n\nThe most enviable physical characteristics of S2: Once the perfect body is trained with all these exercises and products, it is easy to maintain.\n\nEach body type owns very complex body characteristic and contains many possibilities. After ordering TS20, we will contact you within 96 hours to confirm the appointment for body type testing.";
		s2_chi = "\n\n<color=#52BBB4FF>少陰人(S2)\n佔27% : 文靜細心型而且美麗及賢慧，是夢中情人。</color>\n\n\n<color=#000>最佳配搭</color>\n少陽人(S1)\n\n\n<color=#000>S2常被下身肥胖及浮腫問題困擾嗎？</color>\n其實你是最有潛質鍛練出完美線條的體質！\n\n\n<color=#000>S2少陰人的特徵</color>\n當你有至少4個 “Yes”，你便很有可能是.....\n1.你的身材特徵是臀部及下半身比肩膀及胸部發達。\n2.你給他人的印象是冷靜、執著而且孤高。\n3.你說話時平靜認真，邏輯性好，但經常絮絮叨叨。\n4.你做事習慣先計算結果，再制定計劃，喜歡按步就班。\n5.遇到新工作時你總是忐忑不安，擔心做得不夠細緻，不夠盡善盡美。\n6.你重視家庭多於社交活動。\n\n\n\n<color=#000>TS20體質運動及產品能夠有效癲覆體質帶來的先天缺點及增加優點。</color>\n\n有否想過，身為S2的你，進行上身的體質運動時，可以極速令下身修長，而在高度消脂的同時，上圍及體重不跌反升？\n\n而S2體質最令人羡慕的特性是：一旦鍛鍊出完美身型後，很容易就可以維持身型。\n\n每種體質的特性都非常複雜，不能盡錄。訂購TS20後，我們便會於96小時內聯絡預約到不同試點進行體質測試。";
		s2_cn = "\n\n<color=#52BBB4FF>少阴人(S2)\n占27% : 文静细心型而且美丽及贤慧，是梦中情人。</color>\n\n\n<color=#000>最佳配搭</color>\n少阳人(S1)\n\n\n<color=#000>S2常被下身肥胖及浮肿问题困扰吗？</color>\n其实你是最有潜质锻练出完美线条的体质！\n\n\n<color=#000>S2少阴人的特征</color>\n当你有至少4个“Yes”，你便很有可能是.....\n1.你的身材特征是臀部及下半身比肩膀及胸部发达。\n2.你给他人的印象是冷静、执着而且孤高。\n3.你说话时平静认真，逻辑性好，但经常絮絮叨叨。\n4.你做事习惯先计算结果，再制定计划，喜欢按步就班。\n5.遇到新工作时你总是忐忑不安，担心做得不够细致，不够尽善尽美。\n6 .你重视家庭多于社交活动。\n\n\n\n<color=#000>TS20体质运动及产品能够有效癫覆体质带来的先天缺点及增加优点。</color>\n\n有否想过，身为S2的你，进行上身的体质运时，可以极速令下身修长，而在高度消脂的同时，上围及体重不跌反升？\n\n而S2体质最令人羡慕的特性是：一旦锻炼出完美身型后，很容易就可以维持身型。\n\n每种体质的特性都非常复杂，不能尽录。订购TS20后，我们便会于96小时内联络预约到不同试点进行体质测试。";
		// A fresh table per component instance. Each Add below must use a distinct key, because
		// Add rejects a key that is already present and would throw during construction.
		localizedString = new Hash();
		// Each value array holds exactly three entries at fixed positions: 0 for "en", 1 for
		// "zh-hk" and 2 for "cn". getLocalizedString indexes by those positions, so reordering an
		// array would show the wrong language.
		localizedString.Add("t1Content", new string[] { t1_eng, t1_chi, t1_cn });
		localizedString.Add("t2Content", new string[] { t2_eng, t2_chi, t2_cn });
		localizedString.Add("s1Content", new string[] { s1_eng, s1_chi, s1_cn });
		localizedString.Add("s2Content", new string[] { s2_eng, s2_chi, s2_cn });
		// From here on every entry is an inline literal array. Keys must match, case-sensitively,
		// the strings passed by changeType, or the lookup falls back to a single space.
		localizedString.Add("promotionCodeFail", new string[] { "Promotion Code Invalid", "優惠卷失效", "优惠卷失效" });
		localizedString.Add("promotionCodeSuccess", new string[] { "Promo Code Successfully Redeemed", "已成功兌換優惠卷", "已成功兑换优惠卷" });
		localizedString.Add("loginFirst", new string[] { "PLEASE LOGIN", "請先登入", "请先登入" });
		localizedString.Add("addToCartAddString", new string[] { "ADD TO CART", "加入購物籃", "加入购物篮" });
		localizedString.Add("takePhoto", new string[] { "Take Photo", "拍照", "拍照" });
		localizedString.Add("keepLogin", new string[] { "keep me logged in", "讓我保持登入狀態", "让我保持登入状态" });
		localizedString.Add("bodyType", new string[] { "BODY TYPE", "體質", "体质" });
		localizedString.Add("findMore", new string[] { "Find out more", "找到更多", "找到更多" });
		localizedString.Add("grade", new string[] { "GRADE", "等級", "等级" });
		localizedString.Add("myCart", new string[] { "MY CART", "我的購物籃", "我的购物篮" });
		localizedString.Add("total", new string[] { "Total", "總數", "总数" });
		localizedString.Add("checkOut", new string[] { "CHECKOUT", "結帳", "结帐" });
		localizedString.Add("name", new string[] { "Name", "名稱", "名称" });
		localizedString.Add("contactNo", new string[] { "Contact No.", "聯絡電話.", "联络电话." });
		localizedString.Add("deliveryAddress", new string[] { "DELIVERY ADDRESS", "收件地址", "收件地址" });
		localizedString.Add("address", new string[] { "Address", "地址", "地址" });
		localizedString.Add("billingTo", new string[] { "Billing To", "付款人名稱", "付款人名称" });
		localizedString.Add("billingContact", new string[] { "Billing Contact No.", "付款人聯絡電話", "付款人联络电话" });
		localizedString.Add("billingAddress", new string[] { "Billing Address", "付款人地址", "付款人地址" });
		localizedString.Add("ckSameAs", new string[] { "Same as delivery address", "與收件人資料相同", "与收件人资料相同" });
		localizedString.Add("ckpaymentInfo", new string[] { "Payment Info", "付款資料", "付款资料" });
		localizedString.Add("ckCreditCard", new string[] { "Credit Card Number", "信用卡號碼", "信用卡号码" });
		localizedString.Add("ckSecurityCode", new string[] { "Security Code", "安全碼", "安全码" });
		localizedString.Add("ckPayNow", new string[] { "PAY NOW", "立即付款", "立即付款" });
		localizedString.Add("finishLastDayFirst", new string[] { "Please complete the previous training", "請先完成上一個訓練", "请先完成上一个训练" });
		// Body-type heading. The English row wraps its wording in quote characters escaped inside
		// the literal, while the other two rows are plain.
		localizedString.Add("bodyTypeTitle", new string[] { "\"Sasang constitutional body type\"  is your key\"", "四象體質", "四象体质" });
		// Long explanatory body-type text. The two Chinese rows start with a newline, which adds a
		// blank first line when rendered.
		localizedString.Add("bodyTypeContent", new string[] { "Sasang Constitutional Medicine (SCM) introduces a new medical theory featured with Traditional Korean and Chinese Medical theories. SCM classifies human bodies into 4 types, T1, T2, S1, S2; They explain body issues are not only caused by external factors. Each body type represents its own body features in terms of appearance, body structure, energy circulation, personality, expression, and character.\n\nLooking for an effective perfect beach body solution, but do not want to waste your time and effort? Finding out your own body type is the key. For getting your own effective fat-losing and muscle-gaining program for rebalancing your body into a perfect condition.", "\n「四象體質」是中韓醫學理論的根基，把人劃分成四種體質：\n\nT1 太陽、T2 太陰、S1 少陽、S2 少陰\n\n每種體質的五官特徵、結構形態、情志性格、飲食嗜好、氣流動方向均有大分別， 最重要是治病方式都完全不同。\n了解自己的體質，就是為身體解碼，是你尋找令人羨慕的完美身型的第一步。你不需要每天幾小時的劇烈運動，你只需要用 25分鐘做上適合自己體質的運動，已經足夠令你擁有完美身材。", "\n「四象体质」是中韩医学理论的根基，把人划分成四种体质：\n\nT1 太阳、T2 太阴、S1 少阳、S2 少阴\n\n每种体质的五官特征、结构形态、情志性格、饮食嗜好、气流动方向均有大分别， 最重要是治病方式都完全不同。 \n了解自己的体质，就是为身体解码，是你寻找令人羡慕的完美身型的第一步。你不需要每天几小时的剧烈运动，你只需要用 25分钟做上适合自己体质的运动，已经足够令你拥有完美身材。 " });
		localizedString.Add("finishedWorkout", new string[] { "I have finished today's training", "我已完成今天訓練", "我已完成今天训练" });
		localizedString.Add("doneWorkout", new string[] { "Finish & Upload Photo", "完成訓練並上載圖片", "完成训练并上载图片" });
		localizedString.Add("workOut", new string[] { "WORKOUTS", "訓練", "训练" });
		localizedString.Add("workOutHistory", new string[] { "WORKOUTS HISTORY", "訓練記錄", "训练记录" });
		localizedString.Add("myOrder", new string[] { "MY ORDER", "訂單", "订单" });
		localizedString.Add("menu_Welcome", new string[] { "Welcome, please log in", "歡迎, 請先登入", "欢迎, 请先登入" });
		localizedString.Add("menu_News", new string[] { "NEWS", "最新消息", "最新消息" });
		localizedString.Add("menu_Products", new string[] { "PRODUCTS", "產品", "产品" });
		localizedString.Add("menu_workouts", new string[] { "WORKOUTS", "訓練", "训练" });
		localizedString.Add("menu_Setting", new string[] { "SETTINGS", "設定", "设定" });
		localizedString.Add("menu_login", new string[] { "LOG IN", "登入", "登入" });
		localizedString.Add("menu_logout", new string[] { "LOG OUT", "登出", "登出" });
		localizedString.Add("menu_profile", new string[] { "MY HISTORY", "我的記錄", "我的记录" });
		localizedString.Add("forgetSuccess", new string[] { "Please check your email to reset password", "請檢查電郵並重設密碼", "请检查电邮并重设密码" });
		localizedString.Add("restFirst", new string[] { "Take a rest, back tomorrow", "休息一下,明天再來", "休息一下,明天再来" });
		// Ends with \n in each language so a value appended after it starts on a new line.
		localizedString.Add("nextTrain", new string[] { "Next workout date:\n", "下次訓練時間:\n", "下次训练时间:\n" });
		localizedString.Add("cartBodyType", new string[] { "Body Type: ", "體質: ", "体质: " });
		localizedString.Add("addProductFirstMsg", new string[] { "Please add product first", "請先選擇產品", "请先选择产品" });
		localizedString.Add("deliveryMethod", new string[] { "Delivery Method", "運送方式", "运送方式" });
		localizedString.Add("quantity", new string[] { "Quantity: ", "數量: ", "数量: " });
		localizedString.Add("email", new string[] { "Email", "電郵", "电邮" });
		localizedString.Add("password", new string[] { "Password", "密碼", "密码" });
		localizedString.Add("forgotPasswd", new string[] { "forgot password", "忘記密碼", "忘记密码" });
		localizedString.Add("newAccount", new string[] { "new account", "申請帳號", "申请帐号" });
		localizedString.Add("appointmentTime", new string[] { "Select your appointment time", "選擇預約時間", "选择预约时间" });
		localizedString.Add("appointmentAvailable", new string[] { "Here are the available appointments for\nyour selected treatment", "以下是可供選擇的預約時間", "以下是可供选择的预约时间" });
		localizedString.Add("confirm", new string[] { "CONFIRM", "確定", "确定" });
		localizedString.Add("forgotPasswdHint", new string[] { "Enter the email you use for TS20, and we’ll help you create a new password.", "我們將傳送電子郵件給你，以便你用來重置密碼。", "我们将传送电子邮件给你，以便你用来重置密码。" });
		localizedString.Add("emailHint", new string[] { "Enter your email...", "電郵地址", "电邮地址" });
		localizedString.Add("send", new string[] { "SEND", "傳送", "传送" });
		localizedString.Add("loginDetails", new string[] { "Login Details:", "登入詳情", "登入详情" });
		localizedString.Add("usernameHint", new string[] { "This will be your Username.", "這將用作用戶名稱", "这将用作用户名称" });
		localizedString.Add("confirmEmailHint", new string[] { "Confirm Email *", "重新輸入電郵*", "重新输入电邮*" });
		localizedString.Add("passwordHints", new string[] { "6-15 characters, at least 1 uppercase letter, 1 lowercase letter & 1 numerical character.", "長度為6-15個字。它包含至少1個大寫字母，1個小寫字母和1個數字。", "长度为6-15个字。它包含至少1个大写字母，1个小写字母和1个数字。" });
		localizedString.Add("confirmPasswd", new string[] { "Confirm Password ", "重新輸入密碼", "重新输入密码" });
		localizedString.Add("personalInfo", new string[] { "Personal Particulars:", "個人資料", "个人资料" });
		localizedString.Add("firstName", new string[] { "First  Name *", "名*", "名*" });
		localizedString.Add("lastName", new string[] { "Last Name *", "姓*", "姓*" });
		localizedString.Add("birthday", new string[] { "Date of Birthday", "生日日期", "生日日期" });
		localizedString.Add("areaCode", new string[] { "Area Code *", "電話區碼*", "电话区码*" });
		localizedString.Add("phone", new string[] { "Phone Number", "電話", "电话" });
		localizedString.Add("area", new string[] { "Area *", "區域*", "区域*" });
		localizedString.Add("passwordHints1", new string[] { "Password(min 8 characters)", "密碼(最少8個字元)", "密码(最少8个字元)" });
		localizedString.Add("fullName", new string[] { "Full Name", "名稱", "名称" });
		localizedString.Add("create", new string[] { "CREATE", "建立", "建立" });
		localizedString.Add("registerSuccessMsg", new string[] { "Registration Successful!", "申請完成!", "申请完成!" });
		localizedString.Add("startHere", new string[] { "Start here", "按此開始", "按此开始" });
		localizedString.Add("back", new string[] { "Go back", "返回", "返回" });
		localizedString.Add("scanQRCode", new string[] { "SCAN QR CODE", "掃描 QR CODE", "扫描 QR CODE" });
		// Same text in all three positions, so switching language leaves these labels unchanged.
		localizedString.Add("pounds", new string[] { "POUNDS", "POUNDS", "POUNDS" });
		localizedString.Add("totalPounds", new string[] { "TOTAL POUNDS", "TOTAL POUNDS", "TOTAL POUNDS" });
		localizedString.Add("oldPasswd", new string[] { "Old  Password*", "舊密碼*", "旧密码*" });
		localizedString.Add("newPasswd", new string[] { "New Password*", "新密碼*", "新密码*" });
		localizedString.Add("preference", new string[] { "Preferences", "狀態", "状态" });
		localizedString.Add("language", new string[] { "Language", "語言", "语言" });
		localizedString.Add("aboutDevice", new string[] { "About", "關於裝置", "关于装置" });
		localizedString.Add("notification", new string[] { "Notifications", "通知", "通知" });
		localizedString.Add("termOfUse", new string[] { "Terms of Use", "條款及細則", "条款及细则" });
		localizedString.Add("privacyPolicy", new string[] { "Privacy Policy", "私隱政策", "私隐政策" });
		localizedString.Add("order", new string[] { "Order:", "訂單:", "订单:" });
		localizedString.Add("pay", new string[] { "Pay", "付款", "付款" });
		localizedString.Add("paymentDetail", new string[] { "PAY DETAIL", "付款詳情", "付款详情" });
		localizedString.Add("portal", new string[] { "PORTAL", "即時通訊", "即时通讯" });
		localizedString.Add("minusPay", new string[] { "SCAN", "掃描", "掃描" });
		localizedString.Add("myProfile", new string[] { "MY HISTORY", "我的記錄", "我的记录" });
		localizedString.Add("editProfile", new string[] { "EDIT PROFILE", "更改帳號", "更改帐号" });
		localizedString.Add("bookingConfirmMsg", new string[] { "Booking Successful!", "成功預約!", "成功预约!" });
		localizedString.Add("continue", new string[] { "Continue", "繼續", "继续" });
		localizedString.Add("disableTS20", new string[] { "I do not wish to receive any direct marketing communications from TS20.", "我不希望收到TS20的最新信息", "我不希望收到TS20的最新信息" });
		localizedString.Add("orderDetail", new string[] { "Order Detail", "詳情", "详情" });
		localizedString.Add("orderPirce", new string[] { "Total Price: $", "總數: $", "总数: $" });
		localizedString.Add("promoCode", new string[] { "Promo Code", "推廣碼", "推广码" });
		localizedString.Add("readMore", new string[] { "READ MORE", "更多資訊", "更多资讯" });
		// The pair for the promo message. The first row ends with an escaped opening quote and the
		// second begins with the closing one, as described at the field declarations.
		localizedString.Add("promoCodeDescript1", new string[] { " has given you a Discount Code: \"", " 送你一次可用於任何 TS20 運動計劃的優惠代碼\"", " 送你一次可用于任何 TS20 运动计划的优惠代码\"" });
		localizedString.Add("promoCodeDescript2", new string[] { "\" (HKD 500 Cash Value for any TS20 Program). To claim your code, sign up using this link: ", "\" ( 價值 HKD 500 )。想使用上此優惠代碼，請即購買TS20：", "\" ( 价值HKD 500 )。想使用上此优惠代码，请即购买TS20：" });
		localizedString.Add("whatTSpounds", new string[] { "WHAT IS\nPOUNDS?", "更多的Pounds,\n令你的體驗更精彩", "更多的Pounds,\n令你的体验更精彩" });
		localizedString.Add("gainTSpounds", new string[] { "Gain more POUNDS when you refer\nmore friends to join TS20", "邀請好友購買 TS20 \n即可令你獲得更多Pounds", "邀请好友购买 TS20 \n即可令你获得更多Pounds" });
		localizedString.Add("howTSpounds", new string[] { "HOW INVITE WORK", "如何邀請", "如何邀请" });
		localizedString.Add("shareTSpounds", new string[] { "Share Your $500 Invite Code", "分享你的$500優惠代碼", "分享你的$500优惠代码" });
		localizedString.Add("inviteTSpounds", new string[] { "INVITE FRIENDS", "邀請好友", "邀请好友" });
		localizedString.Add("noInternet", new string[] { "No Internet Connection", "沒有網絡", "没有网络" });
		localizedString.Add("copiedToClipboard", new string[] { "Copied to clipboard", "已複製到剪貼板", "已复制到剪贴板" });
		// One string holding both switch labels with the gap stored inside it. Changing the number
		// of spaces changes the layout.
		localizedString.Add("onoff", new string[] { "off                on", "關                開", "关                开" });
		localizedString.Add("serverErrorMsg", new string[] { "Internet Error,\nplease try agin later...", "網絡出現異常,\n請稍後再嘗試...", "网络出现异常,\n请稍后再尝试..." });
		localizedString.Add("tryAgain", new string[] { "TRY AGAIN", "重新連接", "重新连接" });
		localizedString.Add("editName", new string[] { "Enter your name", "輸入你的名字", "输入你的名字" });
		localizedString.Add("editPw", new string[] { "password", "密碼", "密码" });
		localizedString.Add("editPhone", new string[] { "Enter phone number", "輸入你的電話", "输入你的电话" });
		localizedString.Add("editAddress", new string[] { "Enter your address", "輸入你的地址", "输入你的地址" });
		localizedString.Add("editSave", new string[] { "SAVE", "儲存", "储存" });
		localizedString.Add("emailPwNotFill", new string[] { "Please fill in email and password", "請輸入電郵及密碼", "请输入电邮及密码" });
		localizedString.Add("emailPwIncorrect", new string[] { "Incorrect email or password", "電郵或密碼錯誤", "电邮或密码错误" });
		localizedString.Add("payPounds", new string[] { "POUNDS NEEDED", "所需POUNDS", "所需POUNDS" });
		localizedString.Add("availablePounds", new string[] { "AVAILABLE POUNDS", "可用POUNDS", "可用POUNDS" });
		localizedString.Add("introTitle", new string[] { "TS20", "TS20 體質運動", "TS20 体质运动" });
		// Uses the three introDes_* fields, which hold their initializer values at this point.
		localizedString.Add("introDescript", new string[] { introDes_Eng, introDes_chi, introDes_cn });
		localizedString.Add("introBtnText", new string[] { "WHAT'S TS20", "TS20介紹", "TS20介绍" });
		localizedString.Add("allPounds", new string[] { "TOTAL POUNDS", "累積 POUNDS", "累积 POUNDS" });
		localizedString.Add("aPounds", new string[] { "AVAILABLE POUNDS", "可用 POUNDS", "可用 POUNDS" });
		localizedString.Add("bubblePounds", new string[] { "Collected pounds will be converted to available pounds on 15th of next month.", "當月的預計Pounds會於下個月15日結算後撥\n入可用 Pounds。", "当月的预计Pounds会于下个月15日结算后拨\n入可用 Pounds。" });
		localizedString.Add("waist", new string[] { "Waist", "腰圍", "腰围" });
		localizedString.Add("weight", new string[] { "Weight", "體重", "体重" });
		// The English row stores just the field label, while the Chinese rows store full prompts.
		// Whatever is here is what gets shown on error.
		localizedString.Add("waistError", new string[] { "Waist", "請先輸入腰圍", "请先输入腰围" });
		localizedString.Add("weightError", new string[] { "Weight", "請先輸入體重", "请先输入体重" });
		localizedString.Add("downloadBtn", new string[] { "DOWNLOAD POUNDS APP", "下載 POUNDS APP", "下载 POUNDS APP" });
		localizedString.Add("uploadWeight", new string[] { "RECORD\nWAIST & WEIGHT", " 記 錄\n 腰圍及重量", " 记 录\n 腰围及重量" });
		localizedString.Add("qrCodeNotFind", new string[] { "QR Code not find", "尋找不到QR Code", "寻找不到QR码" });
		localizedString.Add("newPassword", new string[] { "New Password", "新密碼", "新密码" });
		localizedString.Add("confirmPassword", new string[] { "Confirm Password", "確認密碼", "确认密码" });
		localizedString.Add("confirmPasswordP", new string[] { "Enter your new password again", "請再次輸入新密碼", "请再次输入新密码" });
		localizedString.Add("newPasswordP", new string[] { "Enter your new password", "請輸入新密碼", "请输入新密码" });
		localizedString.Add("enterOldPW", new string[] { "PLEASE ENTER YOUR\nOLD PASSWORD", "請輸入舊密碼", "请输入旧密码" });
		localizedString.Add("pwIncorrect", new string[] { "Incorrect password", "密碼錯誤", "密码错误" });
		localizedString.Add("pwIncorrectFormat", new string[] { "Incorrect password format\n(min 8 characters)", "密碼格式錯誤\n(最少8個字元)", "密码格式错误\n(最少8个字元)" });
		localizedString.Add("confirmIncorrect", new string[] { "Incorrect confirm password", "密碼與確認密碼不符", "密码与确认密码不符" });
		localizedString.Add("fillUserName", new string[] { "Please fill user name", "請先輸入名稱", "请先输入名称" });
		localizedString.Add("failCreateOrder", new string[] { "Fail to create order!\nPlease contact us", "訂單資料出現問題\n請聯絡我們", "订单资料出现问题\n请联络我们" });
		localizedString.Add("paymentRemark", new string[] { "Remarks", "備注", "备注" });
	}
	/// <summary>
	/// Applies one language to every label this component knows about. Call order: the table must
	/// exist, which the constructor ensures, and every non-null-checked reference must be assigned.
	/// languageType must be "en", "zh-hk" or "cn". For any other value the lookup returns null, and
	/// the ToString call on the "onoff" line throws. The method then stops after only the four
	/// content fields have been set, to null.
	/// </summary>
	public virtual   void  changeType ( string languageType  )
	{
		// The four body-type descriptions are stored rather than displayed, so they take effect
		// only when other code reads the fields.
		t1Content = getLocalizedString("t1Content", languageType) as string;
		t2Content = getLocalizedString("t2Content", languageType) as string;
		s1Content = getLocalizedString("s1Content", languageType) as string;
		s2Content = getLocalizedString("s2Content", languageType) as string;
		// The one lookup here followed by ToString() instead of "as string". This is where a null
		// result from an unrecognised language code turns into a NullReferenceException.
		onoff.GetComponent< Text > ().text = getLocalizedString("onoff", languageType).ToString();
		promotionCodeFail = getLocalizedString("promotionCodeFail", languageType) as string;
		promotionCodeSuccess = getLocalizedString("promotionCodeSuccess", languageType) as string;
		loginFirst = getLocalizedString("loginFirst", languageType) as string;
		addToCartAddString = getLocalizedString("addToCartAddString", languageType) as string;
		// Guarded, so a missing button is skipped. The value comes from addToCartAddString set on
		// the line just above, which must run first.
		if (addToCartBtn != null)
		addToCartBtn.GetComponent< Text > ().text = addToCartAddString;
		// From here on, each GameObject is expected to carry a Text. GetComponent<Text>() returns
		// null otherwise, and assigning .text would throw.
		takePhoto.GetComponent< Text > ().text = getLocalizedString("takePhoto", languageType) as string;
		keepMeLog.GetComponent< Text > ().text = getLocalizedString("keepLogin", languageType) as string;
		// "bodyType" is read three times (top, menu and profile labels) and "grade" twice, so one
		// entry drives several labels.
		bodyTypeTop.GetComponent< Text > ().text = getLocalizedString("bodyType", languageType) as string;
		bodyTypeFindMore.GetComponent< Text > ().text = getLocalizedString("findMore", languageType) as string;
		bodyTypeMenu.GetComponent< Text > ().text = getLocalizedString("bodyType", languageType) as string;
		gradeMenu.GetComponent< Text > ().text = getLocalizedString("grade", languageType) as string;
		bodyTypeMe.GetComponent< Text > ().text = getLocalizedString("bodyType", languageType) as string;
		gradeMe.GetComponent< Text > ().text = getLocalizedString("grade", languageType) as string;
		cartTop.GetComponent< Text > ().text = getLocalizedString("myCart", languageType) as string;
		cartTotal.GetComponent< Text > ().text = getLocalizedString("total", languageType) as string;
		cartCheckout.GetComponent< Text > ().text = getLocalizedString("checkOut", languageType) as string;
		checkoutTop.GetComponent< Text > ().text = getLocalizedString("checkOut", languageType) as string;
		checkoutTotal.GetComponent< Text > ().text = getLocalizedString("total", languageType) as string;
		checkoutName.GetComponent< Text > ().text = getLocalizedString("name", languageType) as string;
		checkoutContactNo.GetComponent< Text > ().text = getLocalizedString("contactNo", languageType) as string;
		checkoutDelivery.GetComponent< Text > ().text = getLocalizedString("deliveryAddress", languageType) as string;
		checkoutAddress.GetComponent< Text > ().text = getLocalizedString("address", languageType) as string;
		ckBillingTo.GetComponent< Text > ().text = getLocalizedString("billingTo", languageType) as string;
		ckBillingContact.GetComponent< Text > ().text = getLocalizedString("billingContact", languageType) as string;
		ckBillingAddress.GetComponent< Text > ().text = getLocalizedString("billingAddress", languageType) as string;
		ckSameAs.GetComponent< Text > ().text = getLocalizedString("ckSameAs", languageType) as string;
		ckpaymentInfo.GetComponent< Text > ().text = getLocalizedString("ckpaymentInfo", languageType) as string;
		ckCreditCard.GetComponent< Text > ().text = getLocalizedString("ckCreditCard", languageType) as string;
		ckSecurityCode.GetComponent< Text > ().text = getLocalizedString("ckSecurityCode", languageType) as string;
		ckPayNow.GetComponent< Text > ().text = getLocalizedString("ckPayNow", languageType) as string;
		// Reuses the "ckPayNow" key, giving both pay buttons the same wording.
		ckPayNowPounds.GetComponent< Text > ().text = getLocalizedString("ckPayNow", languageType) as string;
		finishLastDayFirst = getLocalizedString("finishLastDayFirst", languageType) as string;
		bodyTypeTitle = getLocalizedString("bodyTypeTitle", languageType) as string;
		bodyTypeContent = getLocalizedString("bodyTypeContent", languageType) as string;
		finishedWorkout = getLocalizedString("finishedWorkout", languageType) as string;
		doneWorkout = getLocalizedString("doneWorkout", languageType) as string;
		if (addToCartAdd != null)
		addToCartAdd.GetComponent< Text > ().text = addToCartAddString;
		workOut.GetComponent< Text > ().text = getLocalizedString("workOut", languageType) as string;
		smallWorkP.GetComponent< Text > ().text = getLocalizedString("workOutHistory", languageType) as string;
		myOrderP.GetComponent< Text > ().text = getLocalizedString("myOrder", languageType) as string;
		menu_Welcome.GetComponent< Text > ().text = getLocalizedString("menu_Welcome", languageType) as string;
		menu_News.GetComponent< Text > ().text = getLocalizedString("menu_News", languageType) as string;
		menu_Products.GetComponent< Text > ().text = getLocalizedString("menu_Products", languageType) as string;
		menu_workouts.GetComponent< Text > ().text = getLocalizedString("menu_workouts", languageType) as string;
		menu_Setting.GetComponent< Text > ().text = getLocalizedString("menu_Setting", languageType) as string;
		menu_login.GetComponent< Text > ().text = getLocalizedString("menu_login", languageType) as string;
		menu_logout.GetComponent< Text > ().text = getLocalizedString("menu_logout", languageType) as string;
		menu_profile.GetComponent< Text > ().text = getLocalizedString("menu_profile", languageType) as string;
		forgetSuccess = getLocalizedString("forgetSuccess", languageType) as string;
		restFirst = getLocalizedString("restFirst", languageType) as string;
		nextTrain = getLocalizedString("nextTrain", languageType) as string;
		cartBodyType = getLocalizedString("cartBodyType", languageType) as string;
		addProductFirst = getLocalizedString("addProductFirstMsg", languageType) as string;
		deliveryMethod = getLocalizedString("deliveryMethod", languageType) as string;
		// Writes into the linked object instead of this one. In English it stores "Quantity: ",
		// with the trailing space kept as a separator for a following number.
		game.orderItemString = getLocalizedString("quantity", languageType) as string;
		addToCart = getLocalizedString("addToCartAddString", languageType) as string;
		// The first two positional labels hold the email and password texts. Their font size is
		// adjusted in the branch below.
		allType [0].text = getLocalizedString("email", languageType) as string;
		allType [1].text = getLocalizedString("password", languageType) as string;
		// Exact string match: only "en" takes this branch, and "zh-hk", "cn" or anything else
		// falls to the else branch.
		if (languageType == "en")
		{
			// Transform.localPosition returns a copy of the Vector3 struct. The code reads it,
			// edits x and writes the whole vector back, because assigning .x on the property
			// directly would not change the transform.
			Vector3 circlePosition = cartNumCircle.transform.localPosition;
			circlePosition.x = 7;
			cartNumCircle.transform.localPosition = circlePosition;
			// English shows element 0 and hides element 1 of both privacy and terms; the else
			// branch does the opposite.
			privacy [0].SetActive ( true );
			privacy [1].SetActive ( false );
			terms [0].SetActive ( true );
			terms [1].SetActive ( false );
			// English uses 58 for the first two labels and the other languages use 40. The value
			// is set on every call, so switching back restores it.
			allType [0].fontSize = 58;
			allType [1].fontSize = 58;
			Vector3 infoPosition = poundsInfoBtn.transform.localPosition;
			infoPosition.x = 492;
			poundsInfoBtn.transform.localPosition = infoPosition;
		}
		else
		{
			// Mirror of the English branch. Both objects change together so exactly one of each
			// pair is visible.
			privacy [0].SetActive ( false );
			privacy [1].SetActive ( true );
			terms [0].SetActive ( false );
			terms [1].SetActive ( true );
			// Same read-modify-write on the struct as in the English branch, with x set to -123.
			Vector3 circlePosition = cartNumCircle.transform.localPosition;
			circlePosition.x = -123;
			cartNumCircle.transform.localPosition = circlePosition;
			allType [0].fontSize = 40;
			allType [1].fontSize = 40;
			Vector3 infoPosition = poundsInfoBtn.transform.localPosition;
			infoPosition.x = 440;
			poundsInfoBtn.transform.localPosition = infoPosition;
		}
		// Positional fill of the remaining labels. Each index is tied to one key. For example,
		// allType[2] receives "forgot password" in English, and allType[107] below receives the
		// same key in upper case.
		allType [2].text = getLocalizedString("forgotPasswd", languageType) as string;
		allType [3].text = getLocalizedString("newAccount", languageType) as string;
		allType [7].text = getLocalizedString("forgotPasswdHint", languageType) as string;
		allType [8].text = getLocalizedString("emailHint", languageType) as string;
		allType [9].text = getLocalizedString("send", languageType) as string;
		allType [10].text = getLocalizedString("loginDetails", languageType) as string;
		// When two strings are concatenated, a null string is treated as empty. So for a key
		// missing from the table the result is " *" (the fallback space plus the asterisk), and in
		// English it is "Email*".
		allType [11].text = ((getLocalizedString("email", languageType) as string) + "*");
		allType [12].text = getLocalizedString("usernameHint", languageType) as string;
		allType [13].text = getLocalizedString("confirmEmailHint", languageType) as string;
		allType [14].text = ((getLocalizedString("password", languageType) as string) + "*");
		allType [15].text = getLocalizedString("passwordHints", languageType) as string;
		allType [16].text = getLocalizedString("confirmPasswd", languageType) as string;
		allType [17].text = getLocalizedString("confirmPasswd", languageType) as string;
		allType [18].text = ((getLocalizedString("confirmPasswd", languageType) as string) + "*");
		allType [19].text = getLocalizedString("personalInfo", languageType) as string;
		allType [20].text = getLocalizedString("firstName", languageType) as string;
		allType [21].text = getLocalizedString("lastName", languageType) as string;
		allType [22].text = getLocalizedString("birthday", languageType) as string;
		allType [23].text = getLocalizedString("areaCode", languageType) as string;
		allType [24].text = getLocalizedString("phone", languageType) as string;
		allType [25].text = getLocalizedString("area", languageType) as string;
		allType [26].text = ((getLocalizedString("address", languageType) as string) + "*");
		allType [27].text = getLocalizedString("email", languageType) as string;
		// Set to a single space in every language, so whatever the scene held at this index is
		// cleared on each call.
		allType [28].text = " ";
		allType [29].text = getLocalizedString("passwordHints1", languageType) as string;
		allType [30].text = getLocalizedString("confirmPasswd", languageType) as string;
		allType [31].text = getLocalizedString("fullName", languageType) as string;
		allType [32].text = " ";
		allType [33].text = " ";
		allType [34].text = " ";
		allType [35].text = getLocalizedString("phone", languageType) as string;
		allType [36].text = " ";
		allType [37].text = getLocalizedString("address", languageType) as string;
		allType [38].text = getLocalizedString("create", languageType) as string;
		allType [39].text = getLocalizedString("registerSuccessMsg", languageType) as string;
		allType [40].text = getLocalizedString("startHere", languageType) as string;
		allType [41].text = getLocalizedString("back", languageType) as string;
		allType [42].text = getLocalizedString("scanQRCode", languageType) as string;
		allType [43].text = getLocalizedString("pounds", languageType) as string;
		// Index 44 is skipped, so that label keeps its scene text across language changes.
		allType [45].text = getLocalizedString("myCart", languageType) as string;
		allType [46].text = getLocalizedString("totalPounds", languageType) as string;
		allType [47].text = getLocalizedString("grade", languageType) as string;
		allType [48].text = getLocalizedString("email", languageType) as string;
		allType [49].text = getLocalizedString("oldPasswd", languageType) as string;
		allType [50].text = getLocalizedString("newPasswd", languageType) as string;
		allType [51].text = getLocalizedString("confirmPasswd", languageType) as string;
		allType [52].text = getLocalizedString("firstName", languageType) as string;
		allType [53].text = getLocalizedString("lastName", languageType) as string;
		allType [54].text = getLocalizedString("areaCode", languageType) as string;
		allType [55].text = getLocalizedString("phone", languageType) as string;
		allType [56].text = getLocalizedString("area", languageType) as string;
		allType [57].text = getLocalizedString("address", languageType) as string;
		allType [58].text = getLocalizedString("confirm", languageType) as string;
		allType [59].text = " ";
		allType [60].text = " ";
		// Index 61 is skipped, as are 77 and 78 further down.
		allType [62].text = " ";
		allType [63].text = " ";
		allType [64].text = " ";
		allType [65].text = " ";
		allType [66].text = " ";
		allType [67].text = " ";
		allType [68].text = " ";
		allType [69].text = getLocalizedString("preference", languageType) as string;
		allType [70].text = getLocalizedString("language", languageType) as string;
		allType [71].text = getLocalizedString("aboutDevice", languageType) as string;
		allType [72].text = getLocalizedString("notification", languageType) as string;
		allType [73].text = getLocalizedString("notification", languageType) as string;
		allType [74].text = getLocalizedString("termOfUse", languageType) as string;
		allType [75].text = getLocalizedString("privacyPolicy", languageType) as string;
		allType [76].text = getLocalizedString("termOfUse", languageType) as string;
		// Continues after 77 and 78, which are not written. Several later indices reuse the menu
		// keys, for example "menu_News" at 81 and 88.
		allType [79].text = getLocalizedString("order", languageType) as string;
		allType [80].text = getLocalizedString("pay", languageType) as string;
		allType [81].text = getLocalizedString("menu_News", languageType) as string;
		allType [82].text = getLocalizedString("menu_Products", languageType) as string;
		allType [83].text = getLocalizedString("portal", languageType) as string;
		allType [84].text = getLocalizedString("minusPay", languageType) as string;
		allType [85].text = getLocalizedString("myProfile", languageType) as string;
		allType [86].text = getLocalizedString("menu_Setting", languageType) as string;
		allType [87].text = getLocalizedString("menu_logout", languageType) as string;
		allType [88].text = getLocalizedString("menu_News", languageType) as string;
		allType [89].text = getLocalizedString("menu_Products", languageType) as string;
		allType [90].text = getLocalizedString("portal", languageType) as string;
		allType [91].text = getLocalizedString("minusPay", languageType) as string;
		allType [92].text = getLocalizedString("myProfile", languageType) as string;
		allType [93].text = getLocalizedString("menu_Setting", languageType) as string;
		allType [94].text = getLocalizedString("menu_login", languageType) as string;
		// Both 94 and 95 receive "menu_login"; several keys are written to two or three indices in
		// this block.
		allType [95].text = getLocalizedString("menu_login", languageType) as string;
		allType [96].text = getLocalizedString("menu_Products", languageType) as string;
		allType [97].text = getLocalizedString("minusPay", languageType) as string;
		allType [98].text = getLocalizedString("myProfile", languageType) as string;
		allType [99].text = getLocalizedString("portal", languageType) as string;
		allType [100].text = getLocalizedString("editProfile", languageType) as string;
		allType [101].text = getLocalizedString("termOfUse", languageType) as string;
		allType [102].text = getLocalizedString("privacyPolicy", languageType) as string;
		// The looked-up text is upper-cased with ToUpper, which uses the current culture. In
		// English "forgot password" becomes "FORGOT PASSWORD". The Chinese rows have no letter
		// case and come through unchanged. Indices 103–106 before this are not written.
		allType [107].text = ((getLocalizedString("forgotPasswd", languageType) as string).ToString().ToUpper() as string);
		allType [108].text = ((getLocalizedString("newAccount", languageType) as string).ToString().ToUpper() as string);
		allType [109].text = getLocalizedString("paymentDetail", languageType) as string;
		allType [110].text = ((getLocalizedString("newAccount", languageType) as string).ToString().ToUpper() as string);
		allType [111].text = getLocalizedString("menu_Setting", languageType) as string;
		allType [112].text = getLocalizedString("bookingConfirmMsg", languageType) as string;
		allType [113].text = getLocalizedString("continue", languageType) as string;
		allType [114].text = getLocalizedString("disableTS20", languageType) as string;
		allType [115].text = getLocalizedString("orderDetail", languageType) as string;
		// editString takes an asterisk on its email, name and password labels only. Indices 4, 5
		// and 7 are not written.
		editString [0].text = ((getLocalizedString("email", languageType) as string) + "*");
		editString [1].text = getLocalizedString("personalInfo", languageType) as string;
		editString [2].text = ((getLocalizedString("name", languageType) as string) + "*");
		editString [3].text = ((getLocalizedString("password", languageType) as string) + "*");
		editString [6].text = getLocalizedString("phone", languageType) as string;
		editString [8].text = getLocalizedString("address", languageType) as string;
		promoCode.GetComponent< Text > ().text = getLocalizedString("promoCode", languageType) as string;
		// Adds " #" after the localized "order" text, for example "Order:" becomes "Order: #".
		orderString = ((getLocalizedString("order", languageType) as string) + " #");
		orderPrice = getLocalizedString("orderPirce", languageType) as string;
		orderDetail = getLocalizedString("orderDetail", languageType) as string;
		readmore = getLocalizedString("readMore", languageType) as string;
		promoCodeDescript1 = getLocalizedString("promoCodeDescript1", languageType) as string;
		promoCodeDescript2 = getLocalizedString("promoCodeDescript2", languageType) as string;
		whatTSpounds.GetComponent< Text > ().text = getLocalizedString("whatTSpounds", languageType) as string;
		gainTSpounds.GetComponent< Text > ().text = getLocalizedString("gainTSpounds", languageType) as string;
		howTSpounds.GetComponent< Text > ().text = getLocalizedString("howTSpounds", languageType) as string;
		shareTSpounds.GetComponent< Text > ().text = getLocalizedString("shareTSpounds", languageType) as string;
		inviteTSpounds.GetComponent< Text > ().text = getLocalizedString("inviteTSpounds", languageType) as string;
		noInternet = getLocalizedString("noInternet", languageType) as string;
		copiedToClipboard = getLocalizedString("copiedToClipboard", languageType) as string;
		serverErrorMsg.GetComponent< Text > ().text = getLocalizedString("serverErrorMsg", languageType) as string;
		tryAgain.GetComponent< Text > ().text = getLocalizedString("tryAgain", languageType) as string;
		editName.GetComponent< Text > ().text = getLocalizedString("editName", languageType) as string;
		editPw.GetComponent< Text > ().text = getLocalizedString("editPw", languageType) as string;
		editPhone.GetComponent< Text > ().text = getLocalizedString("editPhone", languageType) as string;
		editAddress.GetComponent< Text > ().text = getLocalizedString("editAddress", languageType) as string;
		editSave.GetComponent< Text > ().text = getLocalizedString("editSave", languageType) as string;
		emailPwNotFill = getLocalizedString("emailPwNotFill", languageType) as string;
		emailPwIncorrect = getLocalizedString("emailPwIncorrect", languageType) as string;
		payPounds.GetComponent< Text > ().text = getLocalizedString("payPounds", languageType) as string;
		// This label gets the "availablePounds" key, not "totalPounds".
		totalPounds.GetComponent< Text > ().text = getLocalizedString("availablePounds", languageType) as string;
		introTitle.GetComponent< Text > ().text = getLocalizedString("introTitle", languageType) as string;
		// Long multi-paragraph description built from the introDes_* fields; the Chinese rows
		// contain hard line breaks inside sentences.
		introDescript.GetComponent< Text > ().text = getLocalizedString("introDescript", languageType) as string;
		introMore.GetComponent< Text > ().text = getLocalizedString("findMore", languageType) as string;
		introBtnText.GetComponent< Text > ().text = getLocalizedString("introBtnText", languageType) as string;
		allPounds.GetComponent< Text > ().text = getLocalizedString("allPounds", languageType) as string;
		aPounds.GetComponent< Text > ().text = getLocalizedString("aPounds", languageType) as string;
		bubblePounds.GetComponent< Text > ().text = getLocalizedString("bubblePounds", languageType) as string;
		waist.GetComponent< Text > ().text = getLocalizedString("waist", languageType) as string;
		weight.GetComponent< Text > ().text = getLocalizedString("weight", languageType) as string;
		waistError = getLocalizedString("waistError", languageType) as string;
		weightError = getLocalizedString("weightError", languageType) as string;
		downloadBtn.GetComponent< Text > ().text = getLocalizedString("downloadBtn", languageType) as string;
		uploadWeight.GetComponent< Text > ().text = getLocalizedString("uploadWeight", languageType) as string;
		qrCodeNotFind = getLocalizedString("qrCodeNotFind", languageType) as string;
		// confirmPW reuses the generic "confirm" key, the same one written to allType[58].
		confirmPW.GetComponent< Text > ().text = getLocalizedString("confirm", languageType) as string;
		newPassword.GetComponent< Text > ().text = getLocalizedString("newPassword", languageType) as string;
		confirmPassword.GetComponent< Text > ().text = getLocalizedString("confirmPassword", languageType) as string;
		confirmPasswordP.GetComponent< Text > ().text = getLocalizedString("confirmPasswordP", languageType) as string;
		enterOldPW.GetComponent< Text > ().text = getLocalizedString("enterOldPW", languageType) as string;
		newPasswordP.GetComponent< Text > ().text = getLocalizedString("newPasswordP", languageType) as string;
		pwIncorrect = getLocalizedString("pwIncorrect", languageType) as string;
		pwIncorrectFormat = getLocalizedString("pwIncorrectFormat", languageType) as string;
		confirmIncorrect = getLocalizedString("confirmIncorrect", languageType) as string;
		fillUserName = getLocalizedString("fillUserName", languageType) as string;
		failCreateOrder = getLocalizedString("failCreateOrder", languageType) as string;
		paymentRemark.GetComponent< Text > ().text = getLocalizedString("paymentRemark", languageType) as string;
	}
	/// <summary>
	/// Maps a key and a language code to one string. If the key exists, the code is compared to
	/// "en", "zh-hk" and "cn" and the matching array element is returned. An unknown key returns a
	/// single space, and a known key with an unrecognised code returns null. Examples: ("grade",
	/// "en") returns "GRADE"; ("grade", "zh-hk") returns element 1 of that entry; ("nope", "en")
	/// returns " "; ("grade", "fr") returns null.
	/// </summary>
	public virtual   string getLocalizedString ( object key , object languageType  )
	{
		// Presence check before indexing, so an unknown key never reaches the array access and is
		// sent to the else branch instead.
		if (localizedString.Contains ( key ))
		{
			// Every value added in the constructor is a three-element string[], so indices 0–2
			// below are always in range.
			string[] item = ( localizedString [ key ] as string[] );
			// The as string cast gives the left side the static type string, so == compares text.
			// Had languageType stayed typed as object, == would compare references. A non-string
			// argument becomes null and matches none of the three codes.
			if (languageType as string == "en")
			{
				return item [  0 ];
			}
			// Only reached when the code is not "en". It selects the second array element, which
			// holds the traditional Chinese text.
			if (languageType as string == "zh-hk")
			{
				return item [  1 ];
			}
			// Third element, the simplified Chinese text. Codes are case-sensitive, so "CN" or
			// "zh-HK" fall through.
			if (languageType as string == "cn")
			{
				return item [  2 ];
			}
		}
		else
		{
			// Fallback for a key missing from the table. A single space rather than empty keeps
			// the concatenations in changeType working and leaves labels visually blank.
			return " ";
		}
		// Reached only when the key exists but the language code matched none of "en", "zh-hk" or
		// "cn".
		return null;
	}
}
