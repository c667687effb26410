using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Level logic: 12 random poses in sequence, 8 answer buttons and a 30-second timer.
/// </summary>
public class GControll1 : MonoBehaviour
{
    public Text Timer;//таймер
  public GameObject[] pozaNide;//объекты с позами
  public GameObject curPos;//отображение с позой на поздравлении
  public Sprite[] sprite;//массив с спрайтами поз
  public GameObject effect;//эффекты
  public GameObject krug;//бурун
  public float speed;//скорость двигания позы
  bool press;//можно ли нажать
  public GameObject[] lite;//подсветка на поозах
  public GameObject[] liteNideButton;//подсветка на кнопках
  public List<Sprite> spritePos;//спрайты которые находятся на старте
  public List<Sprite> spritPos;//спрайты которые не используются и смешиваются с теми которые были при старте
  GameObject curNide;//текущий объект
  GameObject curLite;//текущая подсветка
  public int curPose;//текущая поза
  int treningCount;//сколько раз выполняли кнопки и покзывали на них
  int number;//имя объекта на сцене (индекс)
  public float rotationSpeed;//скорость спиннера сколько прокручиваю*
  public float targetAngle;//углы моделей*
  int lvlCount;//уровни сколько раз нажали на пози
  bool end;//закончили игру или нет
  public float score;//текущий счет
  public GameObject moneyPlus;//задник монетки
  public GameObject[] panel;//панели
    //позиции указанные
    public int nidPose = -1;
    float timer = 30;
    
    void Awake()
  { //спавн позиций на старте на поздравлениях
    // Picks 8 distinct sprites by removing each one used. spritePos needs at least 8 entries and
    // pozaNide 12.
    for (int a = 0; a < 8; a++)
    {
      int i = Random.Range(0, spritePos.Count);//спрайты поз в рандомном количестве
      pozaNide[a].GetComponent<Image>().sprite = spritePos[i];//добавляем спрайт на позу
      // Sprite names must be integers 0-7 to match a button. A failed parse yields 0.
      int.TryParse(spritePos[i].name, out number);//парсим имя
      pozaNide[a].transform.parent.GetComponent<Poza>().number = number;//добавляем на компонент имя
      
      spritePos.Remove(spritePos[i]);//и удаляем этот спрайт из списка
    }
    // Moves 4 unused sprites into the pool. spritPos needs at least 4.
    for (int b = 0; b < 4; b++)
    {  //смешиваем первый список с вторым
      int i = Random.Range(0, spritPos.Count);//рандомная спрайт
      spritePos.Add(spritPos[i]);//добавляем его в первый список
      spritPos.Remove(spritPos[i]);//удаляем из второго
    }
    // Slots 8-11 draw from the leftovers plus the 4 added, so they can differ from the first 8.
    for (int a = 8; a < 12; a++)
    {//спавн остальных объектов
      int i = Random.Range(0, spritePos.Count);//спрайты в рандомном количестве
      pozaNide[a].GetComponent<Image>().sprite = spritePos[i];//такой же сплавн как на первых 8
      int.TryParse(spritePos[i].name, out number);
      pozaNide[a].transform.parent.GetComponent<Poza>().number = number;

      spritePos.Remove(spritePos[i]);
    }
  }
   
  void Start()
  {
    Spawn();//вызов спавна
  }
    void Update()
    {
    
        // The timer stops at end. The displayed value is rounded, so 0.4 s shows as 0.
        if (timer > 0 && !end)
        {
            timer -= Time.deltaTime;
        }
        Timer.text = Mathf.RoundToInt(timer).ToString();

        // end makes Ends start only once, whether by time-out or by finishing all 12.
        if ((nidPose >= 12 && !end) ||(timer <= 0 && !end))
        {
            if (nidPose >= 12)
            {
                panel[1].SetActive(true);
                // Completion bonus. A perfect run gives 12*100 + 300 = 1500.
                score += 300;
            }
                
            end = true;
            StartCoroutine("Ends");
        }
    }
    /// <summary>
    /// Button handlers: button n sets curPose to n-1, which is compared with Poza.number.
    /// </summary>
    public void Pos1()
    {
        curPose = 0;
        Proverka();
    }
    public void Pos2()
    {
        curPose = 1;
        Proverka();
    }
    public void Pos3()
    {
        curPose = 2;
        Proverka();
    }
    public void Pos4()
    {
        curPose = 3;
        Proverka();
    }
    public void Pos5()
    {
        curPose = 4;
        Proverka();
    }
    public void Pos6()
    {
        curPose = 5;
        Proverka();
    }
    public void Pos7()
    {
        curPose = 6;
        Proverka();
    }
    public void Pos8()
    {
        curPose = 7;
        Proverka();
    }
    public IEnumerator Effect()//корутина эффектов
  {
    effect.SetActive(true);//включаем прозрачность экрана
    yield return new WaitForSeconds(1);//ожидаем
    effect.SetActive(false);//выключаем
    press = false;//разрешаем нажимать кнопки
  }
public void Spawn()
{
    // nidPose starts at -1, so the first call only advances to 0.
    if(nidPose != -1)
    lite[nidPose].SetActive(false);//выключаем индекс подсветки по массиву
    nidPose++;
        // At 12, curNide stays on the last pose and Update ends the level.
        if (nidPose < 12)
        {
            curNide = pozaNide[nidPose];//нужная нам поза 
            pozaNide[nidPose].GetComponent<Image>().enabled = true;//видимость позы отображается
            lite[nidPose].SetActive(true);//подсветка на позе
        }
    // Only the first two poses get their matching button highlighted.
    if(treningCount < 2)
    {//если тренировочный заход у игрока
      for(int i = 0; i < liteNideButton.Length;i++)
      {
        if(curNide.transform.parent.GetComponent<Poza>().number == i)
        {//ищем кнопку нужную
          liteNideButton[i].SetActive(true);//включаем подсветку на ней
          curLite = liteNideButton[i];//запоминаем кнопку
          treningCount++;//и да уже тренировку не нужно включать
        }
      }
    }
}
  public void Proverka()
  {//проверка на кнопки
    // A wrong button only plays a sound. There is no penalty or timer change.
    if (curNide.transform.parent.GetComponent<Poza>().number == curPose)//если совпали
    {
      FindObjectOfType<GMenu>().i = 0;//выбираем звук под равильный ответ
      FindObjectOfType<GMenu>().SoundPlay();//вызов звука
      curPos.GetComponent<SpriteRenderer>().sprite = sprite[curPose];//в поздравлении ставим позу в тот спрайт который нужен
      StartCoroutine("Effect");//запускаем корутину визуального эффекта 
      curLite.SetActive(false);//выключаем подсветку на ней
          StartCoroutine("RotateMeNow");//крутим бубен поздравлений
      lvlCount++;
      score += 100;
      MoneyPlus();//включаем анимацию
      Spawn();//запускаем новую позу
    }
    else
    { //если ошиблись на неправильной кнопке
      FindObjectOfType<GMenu>().i = 1;//выбираем звук которые отматываю назад
      FindObjectOfType<GMenu>().SoundPlay();//вызов звука
    }
  }
  IEnumerator RotateMeNow()
  {
    var currentAngle = 0f;//ставим текущий угол
    while (true)
    {
      //проводим анимации бурунчика
      var step = rotationSpeed * Time.deltaTime;

      // Clamps the final step so the total turn equals targetAngle exactly. For example, 90 with
      // 40 per frame gives 40, 40, 10.
      if (currentAngle + step > targetAngle)
      {
        step = targetAngle - currentAngle;
        krug.transform.Rotate(Vector3.forward, step);
        break;

      }
      currentAngle += step;
      krug.transform.Rotate(Vector3.forward, step);
      yield return null;

    }
  }
  public void MoneyPlus()
  {
    moneyPlus.SetActive(true);
    // MPlus shrinks the coin and deactivates it, so the scale is reset to 1 before each reuse.
    moneyPlus.transform.localScale = Vector3.one;
    moneyPlus.transform.position = liteNideButton[curPose].transform.position;
  }
  public IEnumerator Ends()
  {
      // One-second delay before the results panels appear.
      yield return new WaitForSeconds(1);
    panel[2].SetActive(true);//включаем панель чтоб отобразилась награда и хорошо выполненных поз
    panel[0].SetActive(true);
    // Passes the final score, which EndMenu then counts up to.
    panel[0].GetComponent<EndMenu>().score = score;//добавляем на следующую панель очки

  }
}
