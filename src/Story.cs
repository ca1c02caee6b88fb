/*
 * Plays an illustrated story in which each phrase is typed into a Text one letter at a time over
 * its own image, followed by the next image and phrase. StartStory shows the current image and
 * starts the Spanish or English coroutine. Each coroutine calls StartStory again while phrases
 * remain, so numImage is the shared cursor across the whole chain. After the last phrase, Level3
 * goes back to the Intro scene, and any other scene hands control to the Intro script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Story : MonoBehaviour
{
    public GameObject[] images;
    public string[] textStory;
    public string[] textStoryEN;
    public Text textUI;
    public Intro introScript;
    public AudioSource audioS;
    public AudioClip finalStoryClip;

    //Frases que se generan durante la ejecución
    private string textToShow;
    //numero de imagen que se esta enseñando
    private int numImage;
    /// <summary>
    /// On Level3 the final-story clip replaces the source's clip, and the story starts in every
    /// scene.
    /// </summary>
    void OnEnable()
    {
        StartStory();
        if (SceneManager.GetActiveScene().name == "Level3")
        {
            audioS.clip = finalStoryClip;
            audioS.Play();
        }
    }

    //Comienza la intro monstrando la primera imagen del array de imagenes. Comienza la coroutine con el array de texto que toque
    public void StartStory()
    {
        images[numImage].SetActive(true);
        // The language is checked again at every image, so VariablesGenerales.idioma chooses the
        // array at each step.
        if (VariablesGenerales.idioma.Equals("ESP"))
            StartCoroutine("Texts");
        else
            StartCoroutine("TextsEN");
    }

    //Coroutine para los textos en español. Mientras quede alguna frase del array se muestra una nueva imagen con una nueva frase y se llama de forma recursiva. Cuando ya no queden frases de texto se carga el nivel 1
    IEnumerator Texts()
    {
        textToShow = string.Empty;

        // Each letter waits 0.05 s, so a 40-letter phrase takes 2 s to type, then 2 s more pass
        // before the next image, giving 4 s per image.
        for (int i = 0; i < textStory[numImage].Length; i++)
        {
            // textToShow is exactly i characters long at this point, so inserting at i appends the
            // next letter.
            textToShow = textToShow.Insert(i, textStory[numImage][i].ToString());  
            textUI.text = textToShow;
            yield return new WaitForSeconds(0.05f);

        }
        yield return new WaitForSeconds(2f);

        numImage++;

        if (numImage < textStory.Length)
        {
            // The previous image is hidden before StartStory shows the new one, so images needs at
            // least as many entries as the phrase array.
            images[numImage-1].SetActive(false);
            StartStory();
        }
        else
        {
            Scene sceneActual = SceneManager.GetActiveScene();
            if (sceneActual.name == "Level3")
            {
                SceneManager.LoadScene("Intro");
            }
            else
            {
                VariablesGenerales.idioma = "ESP";
                // Which Intro method runs depends only on whether the NuevaPartida key exists in
                // PlayerPrefs.
                if (PlayerPrefs.HasKey("NuevaPartida"))
                {
                    introScript.AceptarNuevaPartida();
                }
                else
                {
                    introScript.PrimeraPartida(); 
                }
            }
                  
        }
    }

    //Coroutine para los textos en ingles. Mientras quede alguna frase del array se muestra una nueva imagen con una nueva frase y se llama de forma recursiva. Cuando ya no queden frases de texto se carga el nivel 1
    IEnumerator TextsEN()
    {
        textToShow = string.Empty;
        for (int i = 0; i < textStoryEN[numImage].Length; i++)
        {
            textToShow = textToShow.Insert(i, textStoryEN[numImage][i].ToString());
            textUI.text = textToShow;
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(2f);

        numImage++;

        if (numImage < textStoryEN.Length)
        {
            images[numImage - 1].SetActive(false);
            StartStory();
        }
        else
        {
            Scene sceneActual = SceneManager.GetActiveScene();
             if (sceneActual.name == "Level3")
            {
                SceneManager.LoadScene("Intro");
            }
            else
            {
                VariablesGenerales.idioma = "ENG";
                if (PlayerPrefs.HasKey("NuevaPartida"))
                {
                    introScript.AceptarNuevaPartida();
                }
                else
                {
                    introScript.PrimeraPartida();
                }
            }      
        }
    }

    
}
