using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds item grids on the quadrant slots for each G3 level.
/// </summary>
public class G3_GridCreator : MonoBehaviour
{
    //gameObject = nossos itens, precisa mandar esse prefab para instanciar depois

    [SerializeField]
    List<GameObject> possibleItems = new List<GameObject>();

    [SerializeField]
    List<G3_Levels> levels = new List<G3_Levels>();

    List<GameObject> itemsList = new List<GameObject>();//define uma lista de objetos dos itens, como posso usar para destruir
    List<QuadranteSlot> slotsUsed = new List<QuadranteSlot>();

    [SerializeField]
    QuadrantesGenerator qg;


    /// <summary>
    /// The grid uses rows of 10 slots. Slot index = qi + w + h*10, and qg.slots is 0-based, hence
    /// index - 1.
    /// </summary>
    IEnumerator CreateGrid(int width, int height, int qtdCorrectItems, int correctIndex)
    {
        #region//gerando itens certos, que precisa coletar e forcar estar dentro do n de itens certos que eu precisa
        // For example, with width 3, qi = 16. Then w=1, h=2 gives index 37, which reads
        // qg.slots[36].
        int qi = 19 - width, items = 0;//qi == quadrante inicial, usado para identificar qual quadrante usar como inicial, usamos o 19 por ser o t q ta em foco na cena, como queremos q o grid inicie de x numero e nao pegue sempre o 10, 19 - width

        // Picks random free cells until the count is placed. It needs qtdCorrectItems <=
        // width*height, or this never ends.
        while (items < qtdCorrectItems)
        {
            int w = Random.Range(0, width);
            int h = Random.Range(0, height);
            int index = qi + w + h * 10;
            QuadranteSlot quadranteSlot = qg.slots[index - 1].GetComponent<QuadranteSlot>();

            if (!quadranteSlot.used)
            {
                quadranteSlot.used = true;
                slotsUsed.Add(quadranteSlot);
                GameObject item = Instantiate(possibleItems[correctIndex]);
                item.transform.position = qg.slots[index - 1].position;  //define a posicao do slot              
                item.GetComponent<G3_Item>().quadrante = quadranteSlot.quadrante;

                item.GetComponent<G3_Item>().correct = true;
                itemsList.Add(item);
                items++;
            }
            yield return new WaitForEndOfFrame();
        }
        #endregion

        #region //completar a grid com itens errados
        // The outer loop runs height times and the inner width times, while qi advances along a
        // row. So a row spans width cells, then jumps 10 - width.
        for (int y = 1; y <= height; y++)
        {
            for (int x = 0; x < width; x++)// for que corre para todos os itens no SlotnoGrid

            {
                #region//gerando um index aleatorio para os itens errados               
                int wrongIndex = Random.Range(0, possibleItems.Count);

                // Needs at least two possible items, or this never ends.
                while (wrongIndex == correctIndex)//Count é a quantidade de objetos que estao na lista, coloca um while enquanto o index gerado for igual ao item certo q escolhemos, ele regenera se o index for o mesmo
                {
                    wrongIndex = Random.Range(0, possibleItems.Count);

                    yield return new WaitForEndOfFrame();
                }
                #endregion               

                QuadranteSlot quadranteSlot = qg.slots[qi - 1].GetComponent<QuadranteSlot>();

                // Cells already holding a correct item are skipped but still advance qi.
                if (!quadranteSlot.used)
                {
                    GameObject item = Instantiate(possibleItems[wrongIndex]);
                    item.transform.position = qg.slots[qi - 1].position;  //define a posicao do slot
                    item.GetComponent<G3_Item>().quadrante = quadranteSlot.quadrante;

                    quadranteSlot.used = true;
                    slotsUsed.Add(quadranteSlot);
                    itemsList.Add(item);

                    yield return new WaitForEndOfFrame();
                }

                qi++;

            }

            qi += 10;
            qi -= width;

        }

        #endregion

        yield return new WaitForEndOfFrame();//so e instanciado depois de todos os itens serem seguramente instanciados

        //instanciar todos os game objects
        for (int i = 0; i < itemsList.Count; i++)
        {
            // Activating the items runs G3_Item.OnEnable, which hooks the clicks.
            itemsList[i].SetActive(true);
        }
    }

    /// <summary>
    /// Starts clearing and, if the level exists, builds it. The return value comes before the grid
    /// is built.
    /// </summary>
    public int NextLevel(int level)
    {
        if (level < levels.Count)//pra nao ficar preso
        {
            StartCoroutine(ClearLevel(level, true));

            return levels[level].qtdCorrectItems;
        }

        else
        {
            // Past the last level, it only clears the grid.
            StartCoroutine(ClearLevel(0, false));
            return 0;
        }

    }

    IEnumerator ClearLevel(int level, bool canStartAnotherLevel)//canStartAnotherLevel = canGenerateNewLevel = verifica se pode gerar novo level para nao ficar preso
    {
        // Clears only if both lists hold entries. Slots are freed first, then items are destroyed
        // one per frame.
        if (slotsUsed.Count != 0 && itemsList.Count != 0)//limpar grid
        {

            while (slotsUsed.Count > 0)//limpar os items do slot
            {
                slotsUsed[0].used = false;
                slotsUsed.Remove(slotsUsed[0]);

                yield return new WaitForEndOfFrame();
            }

            while (itemsList.Count > 0)
            {
                GameObject gameObject = itemsList[0];
                itemsList.Remove(gameObject);
                DestroyImmediate(gameObject);

                yield return new WaitForEndOfFrame();
            }
        }

        if (canStartAnotherLevel)
        {
            // The new grid is built only after clearing has fully finished.
            StartCoroutine(CreateGrid(levels[level].widht, levels[level].heigh, levels[level].qtdCorrectItems, levels[level].indexCorrectItem));
        }
    }
}
